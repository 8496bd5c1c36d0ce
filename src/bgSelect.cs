/*
 * Picks the ground texture once at start from the saved stage number, so later stages draw from a
 * larger pool of textures.
 */
using UnityEngine;

public class bgSelect : MonoBehaviour {
	
	public Texture[] gnGroundTex;
	// Use this for initialization
	void Start () {
		int stage = PlayerPrefs.GetInt("Stage");
		// Random.Range with ints leaves out its upper bound: below stage 20 the first two textures
		// can appear, from 20 to 39 three, and from 40 all four.
		if(stage<20)
		{
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 2)];
        }
        else if (stage >= 20 && stage < 40)
        {
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 3)];
        }
        else if (stage >= 40)
        {
            renderer.material.mainTexture = gnGroundTex[Random.Range(0, 4)];
        }
	}
	
	
}
