/*
 * Runs one battle stage. Start loads the saved gold, attack power and stage, scales player life
 * and the enemy life table by the stage, and starts a one-second timer and a life-polling
 * coroutine. The timer starts each enemy-spawning coroutine once, gated by stage and elapsed
 * seconds; each spawner re-queues itself after a stage-dependent delay while creatState is true.
 * The static fields are shared with timeCount, scoreText, weapon and subItemSummon. When life
 * reaches zero, creatState is cleared so spawners stop re-queueing, and timeCount's game-over
 * sequence starts.
 */
using UnityEngine;
using System.Collections;

public class mainScript : MonoBehaviour {
	private int playerLevel = 0;
	private int timer = 0;
	public TextMesh textlife=null;
	public TextMesh textGold=null;
	public int gold=0;
	public GameObject canonBase=null;
	public GameObject[] enemyObjLv=null;
	public float[] enemyLifeLv=null;
	public float[] enemyLifeLvValue=null;
	public static float playerLife = 100;
	public static float bulletDamegeLv = 4;
	/// <summary>
	/// Cleared on game over and on stage clear. Every spawner checks it before scheduling its next
	/// spawn.
	/// </summary>
	public static bool creatState = true;
	public static int getItem=0;
	public static int goldStatic=0;
	private int nowStage;
		
	void Start () {
		// Static fields keep their values across scene loads, so a previous game over or clear
		// would otherwise leave spawning off.
		creatState = true;
		gold = PlayerPrefs.GetInt("playerMoney");
		textGold.text=PlayerPrefs.GetInt("playerMoney").ToString();
		
		bulletDamegeLv = PlayerPrefs.GetFloat("attPower");
		nowStage = PlayerPrefs.GetInt("Stage");
		// Life grows by 2 per stage; for example, stage 5 gives 110.
		playerLife = 100+nowStage*2;
		textlife.text = playerLife.ToString();
		// playerLife is a whole number at this point, so its text parses as an int.
		PlayerPrefs.SetInt("defPower",int.Parse(playerLife.ToString()));
		for(int i=0;i<enemyLifeLv.Length;i++){
			// Each tier's life grows linearly with the stage; for example, base 10 with step 0.5
			// at stage 6 gives 13. enemyLifeLvValue needs at least as many entries as enemyLifeLv.
			enemyLifeLv[i] = enemyLifeLv[i] + (nowStage * enemyLifeLvValue[i]);
		}
		
		StartCoroutine(_timer());
		StartCoroutine(playerLifeChk());
		if(setupOnOff.onBg==1) gameObject.audio.Play();
	}
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel (1);
		}
	}
	/// <summary>
	/// Polls every 0.2 s; the game-over chain starts once life is down to zero or below.
	/// </summary>
	IEnumerator playerLifeChk(){
		if(playerLife>0){
			yield return new WaitForSeconds(0.2f);
			StartCoroutine (playerLifeChk ());
		}else{
			creatState=false;
			// Requires an object named Text3D_Time that carries a timeCount component.
			GameObject.Find("Text3D_Time").GetComponent<timeCount>()._gameOverStart();
		}
	}
	public void playerLifeFunc (float pdata) {
		// Once life is at or below zero, further hits are ignored and the label shows 0. A single
		// hit can still take life below zero; for example, 3 minus 5 leaves -2.
		if(playerLife>0){
			playerLife = playerLife - pdata;
			textlife.text = playerLife.ToString();
		}else{
			textlife.text = "0";
		}
	}
	//player Gold
	public void goldAdd(int gdata){
		gold = gold + gdata;
		textGold.text = gold.ToString();
	}
	//Player Life Up
	public void lifeAdd(float lifedata){
		playerLife = playerLife + lifedata;
		// Mirrors life into defencePw, which is added to the rank score when the stage is saved;
		// the cast drops fractions.
		timeCount.defencePw = (int)playerLife;
		textlife.text = playerLife.ToString();
	
	}
	//timer
	IEnumerator _timer(){
		// timer counts elapsed seconds. Each check below compares against an exact second, so each
		// spawner starts at most once.
		yield return new WaitForSeconds(1f);
		timer++;
		if(timer==1) StartCoroutine(_creatEnemyLv0());
		// Tiers unlock by stage. For example, stage 25 starts Lv0 to Lv3 at second 1.
		if(nowStage>3 && timer==1) StartCoroutine(_creatEnemyLv1());
		if(nowStage>10 && timer==1) StartCoroutine(_creatEnemyLv2());
		if(nowStage>20 && timer==1) StartCoroutine(_creatEnemyLv3());
		// Later tiers start late: Lv4 at second 10, Lv5 at second 20, and Lv6 to Lv8 at second 5.
		if(nowStage>30 && timer == 10) StartCoroutine(_creatEnemyLv4());
		if(nowStage>40 && timer == 20) StartCoroutine(_creatEnemyLv5());
		if(nowStage>50 && timer == 5) StartCoroutine(_creatEnemyLv6());
		if(nowStage>60 && timer == 5) StartCoroutine(_creatEnemyLv7());
		if(nowStage>70 && timer == 5) StartCoroutine(_creatEnemyLv8());
		
		StartCoroutine(_timer());
	}
	//c_monsterLevel 1
	IEnumerator _creatEnemyLv0(){
		// The delay defaults to 5 s and the stage bands shorten it. On stages 4 to 9, an extra
		// enemyObjLv[1] appears if a spawn lands exactly on second 60.
		float Delay0 = 5f;
		if(nowStage<4){
			Delay0 = 1.5f;
			// After 30 seconds, stages 0 to 3 spawn every 0.7 s instead of every 1.5 s.
			if(timer>30) Delay0 = 0.7f;
		}else if(nowStage>3 && nowStage<10){
			Delay0 = 1.3f;
			if(timer==60) Instantiate(enemyObjLv[1]);
		}else if(nowStage>9 && nowStage<20){
			Delay0 = 3.6f;
		}
		
		// Tiers use indices up to 8, so enemyObjLv needs at least nine entries.
		Instantiate(enemyObjLv[5]);
		yield return new WaitForSeconds(Delay0);
		// Lv0 stops re-queueing from stage 30 onward.
		if(creatState && nowStage<30) StartCoroutine(_creatEnemyLv0());
	}
	//c_monsterLevel 2
	IEnumerator _creatEnemyLv1(){
		float Delay1 = 5f;
		if(nowStage>3 && nowStage<8){
			Delay1 = 2.5f;
			if(timer>30) Delay1 = 0.8f;
		}else if(nowStage>7 && nowStage<20){
			Delay1 = 1.6f;
			if(timer==60) Instantiate(enemyObjLv[2]);
		}else if(nowStage>19 && nowStage<30){
			Delay1 = 3.6f;
		}
		Instantiate(enemyObjLv[0]);
		yield return new WaitForSeconds(Delay1);
		if(creatState && nowStage>3 && nowStage<40) StartCoroutine(_creatEnemyLv1());
	}
	//c_monsterLevel 3
	IEnumerator _creatEnemyLv2(){
		// Higher tiers repeat this pattern with their bands shifted by ten stages. For example,
		// Lv2 spawns enemyObjLv[1] on stages 11 to 49.
		float Delay2 = 5f;
		if(nowStage>10 && nowStage<20){
			Delay2 = 2.5f;
			if(timer>30) Delay2 = 1f;
		}else if(nowStage>19 && nowStage<30){
			Delay2 = 1.8f;
			if(timer==60) Instantiate(enemyObjLv[3]);
		}else if(nowStage>29 && nowStage<40){
			Delay2 = 3.6f;
		}
		Instantiate(enemyObjLv[1]);
		yield return new WaitForSeconds(Delay2);
		if(creatState && nowStage>10 && nowStage<50) StartCoroutine(_creatEnemyLv2());
	}
	//c_monsterLevel 4
	IEnumerator _creatEnemyLv3(){
		float Delay3 = 6f;
		if(nowStage>20 && nowStage<30){
			Delay3 = 2.5f;
			if(timer>30) Delay3 = 1.2f;
		}else if(nowStage>29 && nowStage<40){
			Delay3 = 2f;
			if(timer==60) Instantiate(enemyObjLv[4]);
		}else if(nowStage>39 && nowStage<50){
			Delay3 = 3.6f;
		}
		Instantiate(enemyObjLv[2]);
		yield return new WaitForSeconds(Delay3);
		if(creatState && nowStage>20 && nowStage<60) StartCoroutine(_creatEnemyLv3());
	}
	//c_monsterLevel 5
	IEnumerator _creatEnemyLv4(){
		// Lv4 and the tiers above it use an 8 s default and have no after-30-seconds speed-up.
		float Delay4 = 8f;
		if(nowStage>30 && nowStage<40){
			Delay4 = 2.9f;
		}else if(nowStage>39 && nowStage<50){
			Delay4 = 2f;
			if(timer==60) Instantiate(enemyObjLv[6]);
		}else if(nowStage>49 && nowStage<60){
			Delay4 = 4f;
		}
		Instantiate(enemyObjLv[3]);
		yield return new WaitForSeconds(Delay4);
		if(creatState && nowStage>30 && nowStage<70) StartCoroutine(_creatEnemyLv4());
	}
	//c_monsterLevel 6
	IEnumerator _creatEnemyLv5(){
		float Delay5 = 8f;
		if(nowStage>40 && nowStage<50){
			Delay5 = 3.2f;
		}else if(nowStage>49 && nowStage<60){
			Delay5 = 2.2f;
			if(timer==60) Instantiate(enemyObjLv[7]);
		}else if(nowStage>59 && nowStage<70){
			Delay5 = 4.4f;
		}
		Instantiate(enemyObjLv[4]);
		yield return new WaitForSeconds(Delay5);
		if(creatState && nowStage>40 && nowStage<80) StartCoroutine(_creatEnemyLv5());
	}
	//c_monsterLevel 7
	IEnumerator _creatEnemyLv6(){
		float Delay6 = 8f;
		if(nowStage>50 && nowStage<60){
			Delay6 = 3.2f;
		}else if(nowStage>59 && nowStage<70){
			Delay6 = 2.4f;
			if(timer==60) Instantiate(enemyObjLv[8]);
		}else if(nowStage>69 && nowStage<80){
			Delay6 = 5f;
		}
		Instantiate(enemyObjLv[6]);
		yield return new WaitForSeconds(Delay6);
		if(creatState && nowStage>50 && nowStage<90) StartCoroutine(_creatEnemyLv6());
	}
	//c_monsterLevel 8
	IEnumerator _creatEnemyLv7(){
		float Delay7 = 8f;
		if(nowStage>60 && nowStage<70){
			Delay7 = 4.2f;
		}else if(nowStage>69 && nowStage<80){
			Delay7 = 2.6f;
			if(timer==60) Instantiate(enemyObjLv[8]);
		}else if(nowStage>79 && nowStage<90){
			Delay7 = 5f;
		}
		Instantiate(enemyObjLv[7]);
		yield return new WaitForSeconds(Delay7);
		if(creatState && nowStage>60 && nowStage<100) StartCoroutine(_creatEnemyLv7());
	}
	//c_monsterLevel 9
	IEnumerator _creatEnemyLv8(){
		// Lv8 has no upper stage limit. From stage 80, each 3 s cycle also spawns an extra
		// enemyObjLv[7].
		float Delay8 = 5f;
		if(nowStage>70 && nowStage<80){
			Delay8 = 6f;
		}else if(nowStage>79){
			Delay8 = 3f;
			Instantiate(enemyObjLv[7]);
		}
		Instantiate(enemyObjLv[8]);
		yield return new WaitForSeconds(Delay8);
		if(creatState && nowStage>70)StartCoroutine(_creatEnemyLv8());
	}
}
