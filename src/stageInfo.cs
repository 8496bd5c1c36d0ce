/*
 * Slides a stage banner across the screen. stageData resets the bar to x -42 and sets its text.
 * The bar then moves 1 unit per 0.01 s wait to x 0, holds for stageWait seconds and continues to x
 * 42. If creatState is false at the end of the hold, the banner triggers fadeOut. fadeOut enables
 * the fade object and ramps its alpha from 0 to 1 in 31 steps.
 */
using UnityEngine;
using System.Collections;

public class stageInfo : MonoBehaviour {
	
	public int stageBarState = 0;
	public Transform stageBar = null;
	public TextMesh meshText = null;
	public string stageText = null;
	public float movSpeed = 10;
	public float stageWait = 2;
	public GameObject fadeOutObj=null;
	private Vector3 defPos=new Vector3();
	
	// Use this for initialization
	void Start () {
		stageText = "Stage "+PlayerPrefs.GetInt("Stage");
		stageData(stageText,stageWait);
		
		fadeOutObj.SetActive(false);
	}
	
	public void stageData(string stageTxt,float stageWaitTime){
		stageBar.transform.position = new Vector3(-42f,12.5f,-100f);
		meshText.text = stageTxt;
		stageWait = stageWaitTime;
		StartCoroutine(stageBarMov());
	}
	private IEnumerator stageBarMov(){
		float xMove = 1;
		while (stageBar.transform.position.x<0) {
			stageBar.transform.position = new Vector3(stageBar.transform.position.x+xMove,stageBar.transform.position.y,stageBar.transform.position.z);
			yield return new WaitForSeconds(0.01f);
		}
		
		yield return new WaitForSeconds(stageWait);	
		if(mainScript.creatState == false) fadeOut();
		while (stageBar.transform.position.x<42) {
			stageBar.transform.position = new Vector3(stageBar.transform.position.x+xMove,stageBar.transform.position.y,stageBar.transform.position.z);
			yield return new WaitForSeconds(0.01f);
		}
	}
	public void fadeOut(){
		StartCoroutine(fadeOutDelay());
	}
	IEnumerator fadeOutDelay(){
		yield return new WaitForSeconds(0.2f);
		
		fadeOutObj.SetActive(true);
		for(int i=0;i<31;i++){
			fadeOutObj.renderer.material.color = new Color(0,0,0,i/30f);
			yield return new WaitForSeconds(0.005f);
		}
	}
}
