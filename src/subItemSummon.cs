/*
 * type selects the role. A type 0 object is a button: releasing the mouse spawns both sub-items,
 * each with a particle, and moves the button away. A type 1 object is a wall whose life starts at
 * half the player's life. lifesub flags the wall once its life drops below zero, and a coroutine
 * that polls every 0.5 s then sinks and destroys it.
 */
using UnityEngine;
using System.Collections;

public class subItemSummon : MonoBehaviour {
	public int type = 0;
	public float subWallLife = 0;
	public GameObject gaugeObj=null;
	private float subWallLifePer=100;
	private bool subWallState=false;
	public GameObject subItemObj=null;
	public GameObject subItemObj2=null;
	public GameObject particle=null;
	private float LifeDef = 0;
	
	void Start () {
		if(type == 1){
			StartCoroutine(destory());
			subWallLife = (int)mainScript.playerLife/2;
			LifeDef = subWallLife;
		}
	}
	//wall btn
	void OnMouseUp () {
		//attackWall btn
		if(type == 0){
			Instantiate(subItemObj);
			Instantiate(subItemObj2);
			Instantiate(particle,subItemObj.transform.position,Quaternion.identity); 
			Instantiate(particle,subItemObj2.transform.position,Quaternion.identity); 
			//attackWallBtn
			transform.position = new Vector3(-22,-0.5f,-5.18f);
		}
	}
	//wall
	public void lifesub(float damage){
		subWallLife = subWallLife - damage;
		// Remaining life as a percentage that scales the gauge; for example, 60 of 120 gives 50,
		// an x-scale of 0.5.
		subWallLifePer = (int)((subWallLife*100)/LifeDef);
		gaugeObj.transform.localScale = new Vector3((subWallLifePer/100f),1,0.07f);
		print("sub wall life : "+subWallLife);
		if(subWallLife<0){
			subWallState=true;
		}
	}	
	IEnumerator destory(){
		if(subWallState){
			Instantiate(particle,transform.position,Quaternion.identity);
			// Sinks 0.1 per step and is destroyed once below y -4.
			while(transform.position.y>-5f){
				transform.position = new Vector3(transform.position.x,transform.position.y-0.1f,transform.position.z);
				if(transform.position.y<-4f) Destroy(gameObject);
				yield return new WaitForSeconds(0.05f);
			}
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(destory());
	}
}
