using UnityEngine;
using System.Collections;

/// <summary>
/// Lobby controller: loads saved stats, shows them on TextMeshes, handles element upgrades and
/// places the selected slot marker.
/// </summary>
public class start2 : MonoBehaviour {

    public Font myFont;
    public int propCostFire = 50;
    public int propCostIce = 50;
    public int propCostEarth = 100;
    public int propCostWind = 100;

    private int lvFire;
    private int lvIce;
    private int lvGround;
    private int lvWind;
    public int seatStateA;
    public static int seatStateNow;
    public string[] slotA;

	public static int playerMoney;
	public int playerLevel;
	public float playerAtt;
	public float playerDef;
	public float weaponNum;	
	public int playerExp;
    public int stage;
    public int wpLv;
	public int itemFireGold;
	public int itemGroundGold;
	public int itemIceGold;
	public int itemWindGold;
	public TextMesh playerMoneyTxt;
	public TextMesh playerLevelTxt;
	public TextMesh playerAttTxt;
	public TextMesh playerDefTxt;
	public TextMesh playerExpTxt;
	public TextMesh rankScoreTxt;
    public TextMesh stageTxt;
    public TextMesh wpLvTxt;	
	public TextMesh itemFireGoldTxt;
	public TextMesh itemGroundGoldTxt;
	public TextMesh itemIceGoldTxt;
	public TextMesh itemWindGoldTxt;
	
	public TextMesh LvFireTxt;
	public TextMesh LvIceTxt;
	public TextMesh LvGroundTxt;
	public TextMesh LvWindTxt;
	
	private GameObject slotObj;
	public int levelVal;
	
	
	
	public static int itemNumSet=0;
	private string itemCostName;
	private string itemLvName;
	// Use this for initialization
	void Start () {
        
        
		//-- 접속 횟수 초기화
		int connectCount = PlayerPrefs.GetInt("connect");
		// Counting launches here is what makes setupOnOff treat "connect" == 0 as the first run.
		connectCount++;
		PlayerPrefs.SetInt("connect",connectCount);
		
		//--초기 데이터 설정
		playerMoney = PlayerPrefs.GetInt("playerMoney");
		playerLevel = PlayerPrefs.GetInt("playerLevel");
		playerAtt = PlayerPrefs.GetFloat("attPower");
        stage = PlayerPrefs.GetInt("Stage");
        playerExp = PlayerPrefs.GetInt("exp");
        wpLvTxt.text = "0"; // 초기화패널 WP Lv, 시작은 0으로~

        // Reset to 0 here, but SlotCheck below overwrites it with the saved slot number.
        itemNumSet = 0; // 도우 기본으로 고정

        lvFire = PlayerPrefs.GetInt("propFireLv");
        lvIce = PlayerPrefs.GetInt("propIceLv");
        lvGround = PlayerPrefs.GetInt("propEarthLv");
        lvWind = PlayerPrefs.GetInt("propWindeLv");
		
		// Labels are filled after a 0.1 second delay, while SlotCheck runs at once.
		StartCoroutine(_setup());
		SlotCheck();
		
		//--배경음악이 On 이면 사운드 작동
		if(setupOnOff.onBg==1)
		{
            // The static flag holds the saved choice, which setupOnOff's setup object restores
            // before this Start runs.
            gameObject.audio.Play();
		}
	}
	IEnumerator _setup()
	{
		yield return new WaitForSeconds(0.1f);
		
        playerMoneyTxt.text = playerMoney.ToString(); // 보유 골드
        playerLevelTxt.text = playerLevel.ToString(); // 하단 계급표시 우측
        playerAttTxt.text = playerAtt.ToString("0.0"); // 하단 계급표시 우측

        stageTxt.text = "Stage " + stage; // 하단 스테이지
		levelVal = PlayerPrefs.GetInt("levelVal");
		// Example: levelVal 2 and stage 5 give (2+1)*360 + 5*2 = 1090.
		int nextExp=(levelVal+1)*360+stage*levelVal;//-- 다음 경험치 기준 수식
			
        playerExpTxt.text = playerExp.ToString()+"\nnextExp : "+nextExp; // 하단 경험치
		
		playerDefTxt.text = PlayerPrefs.GetInt("defPower").ToString(); // 하단 계급표시 우측
		rankScoreTxt.text = PlayerPrefs.GetInt("rankScore").ToString();

        itemFireGoldTxt.text = PlayerPrefs.GetInt("propCostFire").ToString(); // 업그레이드 불
		itemIceGoldTxt.text = PlayerPrefs.GetInt("propCostIce").ToString();  // 업그레이드 얼음
		itemGroundGoldTxt.text = PlayerPrefs.GetInt("propCostEarth").ToString(); // 업그레이드 땅
		// The wind keys are spelled "propCostWinde" and "propWindeLv"; callers must pass that
		// exact spelling.
		itemWindGoldTxt.text = PlayerPrefs.GetInt("propCostWinde").ToString();  // 업그레이드 바람
		
		LvFireTxt.text = lvFire.ToString();
		LvIceTxt.text = lvIce.ToString();
		LvGroundTxt.text = lvGround.ToString();
		LvWindTxt.text = lvWind.ToString();

	}

	void saveData()
	{
		PlayerPrefs.SetInt("playerMoney", playerMoney);
	}
	
	// Update is called once per frame
	void Update () {
        
		//--초기화면에서 ESC 누르면 APP 종료
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			saveData();
            Application.Quit();
		}
	}
	
	//--도우 레벨 업 계산
	public void ItemLevelUp(string _CostName)
	{
		// _CostName is both the pref key for the current price and the element selector; an
		// unknown name changes nothing but still saves costNow back.
		int costNow = PlayerPrefs.GetInt(_CostName);
			
				if(_CostName=="propCostFire")
				{
					// Money may reach exactly 0.
					if(lvFire<70 && (playerMoney-costNow)>=0) // 불꽃 70 최대 레벨 하드코딩
					{
					lvFire++;
					LvFireTxt.text = lvFire.ToString();
					PlayerPrefs.SetInt("propFireLv", lvFire);
						playerMoney = playerMoney-costNow;
						// Fire and ice prices rise by 80 per level, earth and wind by 100; e.g. a
						// price of 50 becomes 130.
						costNow = costNow+80;
						itemFireGoldTxt.text = costNow.ToString();
					}
				}
				if(_CostName=="propCostIce")
				{
					if(lvIce<70 && (playerMoney-costNow)>=0)
					{
					lvIce++;
					LvIceTxt.text = lvIce.ToString();
					PlayerPrefs.SetInt("propIceLv", lvIce);
						playerMoney = playerMoney-costNow;
						costNow = costNow+80;
						itemIceGoldTxt.text = costNow.ToString();
					}
				}
				if(_CostName=="propCostEarth")
				{
					if(lvGround<70 && (playerMoney-costNow)>=0)
					{
					lvGround++;
					LvGroundTxt.text = lvGround.ToString();
					PlayerPrefs.SetInt("propEarthLv", lvGround);
						playerMoney = playerMoney-costNow;
						costNow = costNow+100;
						itemGroundGoldTxt.text = costNow.ToString();
					}
				}
				if(_CostName=="propCostWinde")
				{
					if(lvWind<70 && (playerMoney-costNow)>=0)
					{
					lvWind++;
					LvWindTxt.text = lvWind.ToString();
					PlayerPrefs.SetInt("propWindeLv", lvWind);
						playerMoney = playerMoney-costNow;
						costNow = costNow+100;
						itemWindGoldTxt.text = costNow.ToString();
					}
				}
		
		//--GetInt : 업그레이드를 해도 현재 가격 표시
		PlayerPrefs.SetInt(_CostName, costNow); //UserDefult 다시 지정  //아이템 가격(업그레이드 버튼) 셋팅
		// Money is saved right away, so a purchase survives even if the app is killed before
		// Escape.
		PlayerPrefs.SetInt("playerMoney", playerMoney); //UserDefult 다시 지정 //유저 소유 재화 
		
		playerMoneyTxt.text = playerMoney.ToString();
	}
	
	//--창고 시트 위치 조정
	void SlotCheck()
	{
		string slot=PlayerPrefs.GetString("slotA");
		// int.Parse throws if "slotA" is empty or not a number, as on a fresh install with no slot
		// saved.
		seatStateNow = int.Parse(slot);
		itemNumSet = int.Parse(slot);
		if(slot=="1")
		{
			slotObj = GameObject.Find("itemBuy1_Mount");			
		}
		else if(slot=="2")
		{
			slotObj = GameObject.Find("itemBuy2_Mount");
		}
		else if(slot=="3")
		{
			slotObj = GameObject.Find("itemBuy3_Mount");
		}
		else if(slot=="4")
		{
			slotObj = GameObject.Find("itemBuy4_Mount");
		}
        // slotObj stays null unless the slot is "1" to "4", and this line then throws.
        slotObj.gameObject.transform.position = new Vector3(-2.34f, 1.28f, 28);
	}
}
