/*
 * Shows the exp score and handles level-ups; each scoreAdd refreshes the text and checks the
 * threshold.
 */
using UnityEngine;

public class scoreText : MonoBehaviour {
	public int levelVal = 0;
	private int playerLevel = 0;
	public static int _score = 0;
		
	void Start () {
		_score = PlayerPrefs.GetInt("exp");
		playerLevel = PlayerPrefs.GetInt("playerLevel");
		levelVal = PlayerPrefs.GetInt("levelVal");
		scoreAdd(0);
	}
	public void scoreAdd(int data){
		
		_score = _score + data;
		GetComponent<TextMesh>().text = _score.ToString();		
		playerLevelUp();
	}
	private void playerLevelUp(){
		// For example, levelVal 2 at stage 3 gives (2+1)*360+3*2 = 1086. At most one level is
		// gained per call, and the level is capped at 99.
		int flag = (levelVal+1)*360 + PlayerPrefs.GetInt("Stage")*levelVal;
			if(_score>flag && playerLevel<99)
			{
			levelVal= levelVal+playerLevel;
			playerLevel++;
			PlayerPrefs.SetInt("levelVal",levelVal);
			PlayerPrefs.SetInt("playerLevel",playerLevel);
			mainScript.bulletDamegeLv = mainScript.bulletDamegeLv+0.1f;
			GameObject.Find("MainCamera").GetComponent<mainScript>().goldAdd(50);
			}
	}
}
