/*
 * At start the tree top takes its first or second texture, each one time in three; otherwise it
 * keeps its current texture.
 */
using UnityEngine;

public class bgTreeTop : MonoBehaviour {
	
	public Texture[] tex;
	// Use this for initialization
	void Start () {
		int rand = Random.Range(0,3);
		if(rand==0)
		{
			renderer.material.mainTexture = tex[0];
		}
		else if (rand==1)
		{
			renderer.material.mainTexture = tex[1];
		}
		
	}
}
