using UnityEngine;

public class bgSelect : MonoBehaviour {
	
	public Texture[] gnGroundTex;
	// Use this for initialization
	void Start () {
		int aa = PlayerPrefs.GetInt("Stage");
		// Higher stages unlock more backgrounds: 2 below stage 20, 3 up to 39, then 4. gnGroundTex
		// must hold that many.
		if(aa<20)
		{
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 2)];
        }
        else if (aa >= 20 && aa < 40)
        {
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 3)];
        }
        else if (aa >= 40)
        {
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 4)];
        }
	}
	
	
}
