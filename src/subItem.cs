/*
 * Shows the pressed texture while held. On release it plays its sound, restores the normal texture
 * and, for type 1, resets the saved subItem string.
 */
using UnityEngine;

public class subItem : MonoBehaviour {
	
	public Texture[] stateTex;
	public int subItemType;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = stateTex[1];
	}
	void OnMouseUp()
	{
		gameObject.audio.Play();
		gameObject.renderer.material.mainTexture = stateTex[0];
		if(subItemType==1)
		{
			//--세부 도우 모습 리셋
			PlayerPrefs.SetString("subItem", "A,1,1");
		
		}
		
	}
}
