/*
 * Plays the object's audio at start if sound effects are on (onEffect is 1).
 */
using UnityEngine;

public class playAudio : MonoBehaviour {

	void Start () {
		if(setupOnOff.onEffect == 1) gameObject.audio.Play();
	}
}
