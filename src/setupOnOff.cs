/*
 * Holds the music, effect and vibration toggles, each kept in prefs, in a static flag and as an
 * on/off pair of meshes. The object with btnID 0 runs setup at Start: it shows the saved kill
 * total, writes defaults when the connect count is 0, loads each flag and then deactivates itself.
 * Buttons with btnID 1 to 6 switch one setting on (odd IDs) or off (even IDs) when released.
 */
using UnityEngine;

public class setupOnOff : MonoBehaviour {
	
	public int btnID;
	public GameObject musicOn,musicOff;
	public GameObject effectOn,effectOff;
	public GameObject vibraOn,vibraOff;
	public TextMesh totalObj;
	
	/// <summary>
	/// Static flags shared across scenes; 1 means on, 0 means off. The setup object loads them from
	/// prefs in Start, and button presses here change them.
	/// </summary>
	public static int onBg=1;
	public static int onEffect=1;
	public static int onVibra=1;
	// Use this for initialization
	void Start () {
		if(btnID==0)
		{
			totalObj.text = PlayerPrefs.GetInt("allDieMon").ToString();
			//-- 최초 로딩시 셋업 함수 발동

			if(PlayerPrefs.GetInt("connect")==0)
			{
				musicOn.GetComponent<MeshRenderer>().enabled = true;
				musicOff.GetComponent<MeshRenderer>().enabled = false;
				
				effectOn.GetComponent<MeshRenderer>().enabled = true;
				effectOff.GetComponent<MeshRenderer>().enabled = false;
				
				vibraOn.GetComponent<MeshRenderer>().enabled = true;
				vibraOff.GetComponent<MeshRenderer>().enabled = false;
				
				
				PlayerPrefs.SetInt("music",1);
				PlayerPrefs.SetInt("effect",1);
				PlayerPrefs.SetInt("vibra",1);
				
				PlayerPrefs.SetInt("win",0);
				PlayerPrefs.SetInt("lose",0);
				PlayerPrefs.SetInt("last",0);
				PlayerPrefs.SetInt("best",0);
			}
			//-- 사운드 셋업
			if(PlayerPrefs.GetInt("music")==1)
			{
				onBg = 1;
				musicOn.GetComponent<MeshRenderer>().enabled = true;
				musicOff.GetComponent<MeshRenderer>().enabled = false;
			}
			else
			{
				onBg = 0;
				musicOn.GetComponent<MeshRenderer>().enabled = false;
				musicOff.GetComponent<MeshRenderer>().enabled = true;
			}
			//-- 이펙트 셋업
			if(PlayerPrefs.GetInt("effect")==1)
			{
				onEffect = 1;
				effectOn.GetComponent<MeshRenderer>().enabled = true;
				effectOff.GetComponent<MeshRenderer>().enabled = false;
			}
			else
			{
				onEffect = 0;
				effectOn.GetComponent<MeshRenderer>().enabled = false;
				effectOff.GetComponent<MeshRenderer>().enabled = true;
			}
			//-- 진동 셋업
			if(PlayerPrefs.GetInt("vibra")==1)
			{
				onVibra = 1;
				vibraOn.GetComponent<MeshRenderer>().enabled = true;
				vibraOff.GetComponent<MeshRenderer>().enabled = false;
			}
			else
			{
				onVibra = 0;
				vibraOn.GetComponent<MeshRenderer>().enabled = false;
				vibraOff.GetComponent<MeshRenderer>().enabled = true;
			}
			
			// Deactivating the setup object stops its further input and updates, while the static
			// flags keep the loaded values for other scripts.
			gameObject.SetActive(false);
		}
	}
	void OnMouseUp()
	{
		// Each case writes the pref, swaps which mesh of the pair renders and sets the static
		// flag, so the three stay in step. IDs outside 1 to 6, including 0, do nothing.
		switch(btnID)
		{
		//-- 사운드===========================================
		case 1:
			PlayerPrefs.SetInt("music",1);
			musicOn.GetComponent<MeshRenderer>().enabled = true;
			musicOff.GetComponent<MeshRenderer>().enabled = false;
			onBg = 1;
			break;
		case 2:
			PlayerPrefs.SetInt("music",0);
			musicOn.GetComponent<MeshRenderer>().enabled = false;
			musicOff.GetComponent<MeshRenderer>().enabled = true;
			onBg = 0;
			break;
		//-- 이펙트===========================================
		case 3:
			PlayerPrefs.SetInt("effect",1);
			effectOn.GetComponent<MeshRenderer>().enabled = true;
			effectOff.GetComponent<MeshRenderer>().enabled = false;
			onEffect = 1;
			break;
		case 4:
			PlayerPrefs.SetInt("effect",0);
			effectOn.GetComponent<MeshRenderer>().enabled = false;
			effectOff.GetComponent<MeshRenderer>().enabled = true;
			onEffect = 0;
			break;
		//-- 진동===========================================
		case 5:
			PlayerPrefs.SetInt("vibra",1);
			vibraOn.GetComponent<MeshRenderer>().enabled = true;
			vibraOff.GetComponent<MeshRenderer>().enabled = false;
			onVibra = 1;
			break;
		case 6:
			PlayerPrefs.SetInt("vibra",0);
			vibraOn.GetComponent<MeshRenderer>().enabled = false;
			vibraOff.GetComponent<MeshRenderer>().enabled = true;
			onVibra = 0;
			break;
		}
	}
}
