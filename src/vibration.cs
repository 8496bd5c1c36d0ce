/*
 * Fetches the Android vibrator service through the Unity player activity and keeps it static, so
 * vibratorRun can vibrate for the given milliseconds from anywhere. Start must run before any
 * call.
 */
using UnityEngine;

public class vibration : MonoBehaviour {
	private static AndroidJavaObject vibrator; 
	
	// Use this for initialization
   	void Start () { 
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		vibrator = currentActivity.Call<AndroidJavaObject> ("getSystemService", new object[]{"vibrator"});
	}
	
	public static void vibratorRun (long time) { 
        vibrator.Call("vibrate", new object[]{time});
    }

    void OnApplicationQuit() { 
        vibrator.Dispose();
    }

	void dummyVibra(){
		Handheld.Vibrate();
	}
}
