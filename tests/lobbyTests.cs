/*
 * Exercises the lobby scene (level 1) through the play helpers. Each test seeds PlayerPrefs and
 * loads the level, then advances time or injects input through Player. It then checks saves,
 * TextMesh texts, renderers, positions and the statics of setupOnOff, start2 and touchScroll.
 * Because those statics persist between tests, every test starts with play.load, which clears
 * saves and resets the setupOnOff flags to 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class lobbyTests {
	static bool on (string name) { return play.find(name).renderer.enabled; }
	static bool music () { return play.get<AudioSource>("MainCamera").isPlaying; }
	/// <summary>
	/// Sends a price key such as propCostFire as the ItemLevelUp argument; the Wind element's keys
	/// are spelled Winde.
	/// </summary>
	static void buy (string cost) { play.find("MainCamera").SendMessage("ItemLevelUp", cost); }

	[Fact]
	public void start_shows_saves_counts_launch_and_places_slot () {
		play.load(1, "slotA=2", "connect=4", "music=1", "playerMoney=500", "playerLevel=3", "attPower=4", "Stage=5", "exp=700", "levelVal=2", "defPower=110", "rankScore=900", "allDieMon=57",
			"propCostFire=210", "propCostIce=130", "propCostEarth=200", "propCostWinde=300", "propFireLv=2", "propIceLv=1", "propEarthLv=3", "propWindeLv=4");
		Player.Seconds(0.1f);
		// Pairs of TextMesh name and expected text: attack shows one decimal (4 becomes 4.0), and
		// the experience label carries a second line.
		string[] t = { "playerMoney", "500", "playerLevel", "3", "playerAtt", "4.0", "playerDef", "110", "playerExp", "700\nnextExp : 1090", "rankScore", "900",
			"stage", "Stage 5", "totalDieMon", "57", "costFire", "210", "costIce", "130", "costEarth", "200", "costWind", "300", "lvFire", "2", "lvIce", "1", "lvEarth", "3", "lvWind", "4" };
		// Steps by two because names and expected texts alternate in t.
		for (int i = 0; i < t.Length; i += 2) Assert.Equal(t[i + 1], play.text(t[i]));
		Assert.Equal(5, PlayerPrefs.GetInt("connect"));
		Assert.Equal(new Vector3(-2.34f, 1.28f, 28), play.find("itemBuy2_Mount").transform.position);
		Assert.Equal(new Vector3(-20, -40, 30), play.find("itemBuy1_Mount").transform.position);
		Assert.True(music());
	}

	[Fact]
	public void upgrades_pay_and_raise_each_price () {
		play.load(1, "slotA=1", "playerMoney=500", "propCostFire=50", "propCostIce=60", "propCostEarth=100", "propCostWinde=90");
		Player.Seconds(0.1f);
		foreach (string e in new[] { "Fire", "Ice", "Earth", "Winde" }) buy("propCost" + e);
		string[] k = { "Fire", "Ice", "Earth", "Wind" };
		// One purchase each spends 50+60+100+90 = 300 of the 500 gold, leaving 200, and each price
		// is expected to rise by 80 (50 to 130, 60 to 140, 100 to 200, 90 to 190).
		int[] cost = { 130, 140, 200, 190 };
		for (int i = 0; i < 4; i++) {
			// Labels read costWind and lvWind, but the PlayerPrefs keys use Winde, so the key name
			// is swapped here.
			string p = i == 3 ? "Winde" : k[i];
			Assert.Equal(cost[i], PlayerPrefs.GetInt("propCost" + p));
			Assert.Equal(1, PlayerPrefs.GetInt("prop" + p + "Lv"));
			Assert.Equal(cost[i] + "", play.text("cost" + k[i]));
			Assert.Equal("1", play.text("lv" + k[i]));
		}
		Assert.Equal(200, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal("200", play.text("playerMoney"));
	}

	[Fact]
	public void upgrade_refused_at_level_70_or_short_money () {
		play.load(1, "slotA=1", "playerMoney=100", "propFireLv=70", "propIceLv=70", "propEarthLv=70", "propWindeLv=70");
		foreach (string e in new[] { "Fire", "Ice", "Earth", "Winde" }) {
			buy("propCost" + e);
			Assert.Equal(70, PlayerPrefs.GetInt("prop" + e + "Lv"));
		}
		// The Ice upgrade costs exactly the 100 gold on hand and is accepted, which leaves 0, so
		// the 10-gold Fire upgrade after it is refused.
		play.load(1, "slotA=1", "playerMoney=100", "propCostIce=100", "propCostFire=10");
		buy("propCostIce");
		buy("propCostFire");
		Assert.Equal(0, PlayerPrefs.GetInt("propFireLv"));
		Assert.Equal(1, PlayerPrefs.GetInt("propIceLv"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerMoney"));
	}

	[Fact]
	public void first_launch_seeds_settings_and_buttons_save_them () {
		play.load(1, "slotA=1");
		string[] k = { "music", "effect", "vibra" };
		foreach (string s in k) {
			Assert.Equal(1, PlayerPrefs.GetInt(s));
			Assert.True(on(s + "On") && !on(s + "Off"));
		}
		// Buttons sit at x = -70 + i*20; i of 1 and 2 is music, 3 and 4 effect, 5 and 6 vibra, and
		// odd i means on. The even button of each pair is tapped first, so each setting goes off
		// and then on again; for example, i = 2 taps x -30 and expects music = 0.
		foreach (int i in new[] { 2, 1, 4, 3, 6, 5 }) {
			play.tap(-70 + i * 20, 120);
			string s = k[(i - 1) / 2];
			int b = i % 2;
			Assert.Equal(b, PlayerPrefs.GetInt(s));
			Assert.Equal(b == 1, on(s + "On"));
			Assert.Equal(b == 0, on(s + "Off"));
			Assert.Equal(b, new[] { setupOnOff.onBg, setupOnOff.onEffect, setupOnOff.onVibra }[(i - 1) / 2]);
		}
	}

	[Fact]
	public void next_start_restores_settings_and_keeps_sounds_off () {
		// All three settings are saved as 0, so the statics must follow the saves rather than
		// play.load's reset to 1.
		play.load(1, "slotA=1", "connect=2", "music=0", "effect=0", "vibra=0");
		Assert.Equal(0, setupOnOff.onBg + setupOnOff.onEffect + setupOnOff.onVibra);
		Assert.False(on("musicOn") || on("effectOn") || on("vibraOn"));
		Assert.False(music());
		Player.Load(0);
		Player.Frames(1);
		play.tap(3, 2);
		Assert.False(play.get<AudioSource>("Particle_click(Clone)").isPlaying);
		Player.Load(2);
		Player.Frames(1);
		itemImage p = play.get<itemImage>("itemDef1");
		GameObject[] d = { p.itemGold, p.itemlife, p.itemWeapon, p.itemItem };
		for (int i = 0; i < 4; i++) d[i] = (GameObject)Object.Instantiate(d[i]);
		Player.Frames(1);
		foreach (GameObject g in d) Assert.False(g.audio.isPlaying);
		PlayerPrefs.SetInt("music", 1);
		Player.Load(1);
		Player.Frames(1);
		Assert.Equal(1, setupOnOff.onBg);
		Assert.True(music());
	}

	[Fact]
	public void escape_saves_money_and_quits () {
		play.load(1, "slotA=1", "playerMoney=500");
		// Set only in memory, so the saved 650 proves escape wrote it out before quitting.
		start2.playerMoney = 650;
		Player.Key(KeyCode.Escape);
		Assert.True(Player.Quit);
		Assert.Equal(650, PlayerPrefs.GetInt("playerMoney"));
	}

	[Fact]
	public void sub_items_fade_in_press_and_reset () {
		play.load(1, "slotA=1");
		Player.Seconds(4);
		Assert.Null(play.find("subItemBtn1"));
		play.load(1, "slotA=1", "subItem=B,2,1");
		// Button 1 is still absent at 0.9 s and is fading in (alpha below 1) at 1.2 s, before
		// button 2 exists.
		Player.Seconds(0.9f);
		Assert.Null(play.find("subItemBtn1"));
		Player.Seconds(0.3f);
		Assert.True(play.find("subItemBtn1").renderer.material.color.a < 1);
		Assert.Null(play.find("subItemBtn2"));
		Player.Seconds(3);
		GameObject a = play.find("subItemBtn1"), b = play.find("subItemBtn2");
		Assert.Equal(1, a.renderer.material.color.a);
		Assert.Equal(1, b.renderer.material.color.a);
		play.tap(-20, -80);
		Assert.True(a.audio.isPlaying);
		Assert.Equal("B,2,1", PlayerPrefs.GetString("subItem"));
		Texture[] t = b.GetComponent<subItem>().stateTex;
		Player.Press(20, -80);
		Assert.Same(t[1], b.renderer.material.mainTexture);
		Player.Release(20, -80);
		Assert.Same(t[0], b.renderer.material.mainTexture);
		Assert.True(b.audio.isPlaying);
		Assert.Equal("A,1,1", PlayerPrefs.GetString("subItem"));
	}

	/// <summary>
	/// Presses at x 50, drags along y and gives the handle 60 frames to follow before releasing.
	/// </summary>
	static void drag (float from, float to) { Player.Press(50, from); Player.Move(50, to); Player.Frames(60); Player.Release(50, to); }

	[Fact]
	public void scroll_drags_list_clamps_and_resets () {
		play.load(1, "slotA=1");
		Transform h = play.find("scrollHandle").transform, l = play.find("rankList").transform;
		touchScroll.rankLoad = false;
		drag(-290, -200);
		Assert.Equal(-290, h.position.y);
		Assert.Equal(0, l.position.y);
		touchScroll.rankLoad = true;
		drag(-290, -200);
		Assert.Equal(-200, h.position.y);
		// Raising the handle by 90 (from -290 to -200) moves the list to y 90, to one decimal.
		Assert.Equal(90, l.position.y, 1);
		drag(-200, -350);
		Assert.Equal(new Vector3(50, -290, 35.5f), h.position);
		drag(-290, 400);
		Assert.Equal(new Vector3(50, 290, 35.5f), h.position);
		h.gameObject.SendMessage("reset");
		touchScroll.rankLoad = false;
		Assert.Equal(new Vector3(50, -290, 35.5f), h.position);
		Assert.Equal(new Vector3(50, 0, 0), l.position);
	}

	/// <summary>
	/// Keeps log lines containing " admob: ", cuts the first 15 characters from each and joins them
	/// with "|".
	/// </summary>
	static string ads () { return string.Join("|", play.log.ToString().Split('\n').Where(s => s.Contains(" admob: ")).Select(s => s.Substring(15).Trim())); }

	[Fact]
	public void ads_banner_and_interstitial_reach_the_plugin () {
		play.load(1, "slotA=1");
		// Loading the lobby alone must produce this sequence in this order.
		string start = "CreateBanner YOUR_AD_UNIT_ID SmartBanner|RequestAd|ShowBanner|ShowInterstitial";
		Assert.Equal(start, ads());
		play.find("admob").SendMessage("requestAds");
		play.find("admob").SendMessage("hideBanner");
		Assert.Equal(start + "|RequestAd|ShowBanner|ShowInterstitial|HideBanner", ads());
	}
}
