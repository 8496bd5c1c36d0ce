/*
 * Counts play time in seconds and ends the stage. Stage clear stops spawning, kills all enemies,
 * shows the clear banner, saves progress and loads scene 1. Game over, started from mainScript,
 * flashes the game-over text, shows the final exp, fades out, resets life and loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class timeCount : MonoBehaviour {
	
	private int Stage;
	private bool gameState=true;
	public GameObject impactLargeObj=null;
	public int _tCount=0;
	/// <summary>
	/// Static, so it is reset to 0 each time the scene starts.
	/// </summary>
	public static int dieMonsterNum=0;
	private int playerMoney=0;
	public static int defencePw=0;
	
	void Awake () {
		GameObject.Find("Text3D_GameOver").transform.position = new Vector3(0,5,10);
		StartCoroutine(_countDown());
		Stage = PlayerPrefs.GetInt("Stage");
		impactLargeObj.SetActive(false);
		dieMonsterNum = 0;//monster dead num
	}
	IEnumerator _countDown () {
		if(mainScript.playerLife<=0){
			StartCoroutine(_gameOver());
		}
		// Clearing gameState ends this self-restarting loop, which freezes the clock on clear or
		// game over.
		if(gameState){
			yield return new WaitForSeconds(1);
			// The stage clears once the gauge count exceeds its requirement.
			if(gauge.requirNumStatic>gauge.requirStatic)StartCoroutine(stageClear());
			GetComponent<TextMesh>().text = _tCount.ToString();
			_tCount = _tCount+1;	
			StartCoroutine(_countDown());
		}
	}
	//SaveData
	private void saveData(){
		PlayerPrefs.SetInt("exp",scoreText._score);//exp
		PlayerPrefs.SetInt("Stage",Stage);
		PlayerPrefs.SetInt("playerMoney",GameObject.Find("MainCamera").GetComponent<mainScript>().gold);//gold total
		PlayerPrefs.SetFloat("attPower",mainScript.bulletDamegeLv);
		//intpoint
		int intePoint = PlayerPrefs.GetInt("allDieMon")+dieMonsterNum;
		// Halves the old rank score and adds exp per second weighted by stage, plus the kill total
		// and defence. For example, old 1000, exp 600, time 60, stage 3, 200 kills and defence 110
		// give 500+300+200+110 = 1110.
		int allPoint = PlayerPrefs.GetInt("rankScore")/2+((10*scoreText._score/_tCount)*Stage)+intePoint+defencePw;
		PlayerPrefs.SetInt("rankScore",allPoint);
		PlayerPrefs.SetInt("allDieMon",intePoint);
	}
	IEnumerator stageClear(){
		mainScript.creatState = false;
		gameState=false;
		
		StartCoroutine(enemyAllDie());
		yield return new WaitForSeconds(2f);
		GameObject.Find("MainCamera").GetComponent<stageInfo>().stageData("Stage "+Stage+ " Clear",2);
		// Incremented before saveData runs, so the next stage is what gets saved.
		Stage++;
		gameState = true;
		yield return new WaitForSeconds(4f);
		saveData();
		Application.LoadLevel (1);
	}
	
	public void _gameOverStart(){
		StartCoroutine(_gameOver());
	}
	IEnumerator _gameOver(){
		gameState=false;
		yield return new WaitForSeconds(2f);
		GameObject.Find("Text3D_GameOver").transform.position = new Vector3(0,5,-18);
		yield return new WaitForSeconds(2f);
		GameObject.Find("Text3D_GameOver").transform.position = new Vector3(0,5,10);
		//exp
		string scoretxt = "Last Exp : "+scoreText._score.ToString();
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("MainCamera").GetComponent<stageInfo>().stageData(scoretxt,3);
		GameObject.Find("MainCamera").GetComponent<stageInfo>().fadeOut();
		// Uses mainScript's life formula, because the static value outlives the scene.
		mainScript.playerLife = 100+(PlayerPrefs.GetInt("Stage")*2);//lifepoint reset
		yield return new WaitForSeconds(3f);
		Application.LoadLevel (1);
	}
	//enemy all dieaction
	IEnumerator enemyAllDie(){
		if(setupOnOff.onEffect == 1) gameObject.audio.Play();
		impactLargeObj.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		GameObject[] enemyObjs = GameObject.FindGameObjectsWithTag("enemy");
		foreach(GameObject enemyObj in enemyObjs){
			// Every object tagged enemy must carry an enemyMove component.
			enemyObj.GetComponent<enemyMove>().allDie();		
		}
	}

}
