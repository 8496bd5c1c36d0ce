using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Stage jobs 17 to 23: power-ups, souls and gauge, clear, score and level, stageInfo, scenery, spawners.
public class flowTests {
	static GameObject[] enemies () { return GameObject.FindGameObjectsWithTag("enemy"); }
	static void kill (GameObject e) { e.GetComponent<enemyMove>().allDie(); }
	static void killAll () { foreach (GameObject e in enemies()) kill(e); }
	static float x (string name) { return play.find(name).transform.position.x; }
	static float[] icons () { return new[] { x("itemDef1"), x("itemDef2"), x("itemDef3") }; }
	static float bar () { return play.find("gauge").transform.localScale.x; }

	// A tap right of the lanes: the bullet's speed, the blast's full width, 1 if it has the loud sound.
	static float[] shot () {
		play.tap(20, -5);
		Vector3 a = play.find("bullet(Clone)").transform.position;
		Player.Frames(1);
		float v = (float)System.Math.Round((play.find("bullet(Clone)").transform.position - a).magnitude / 0.02f), w = 0, loud = 0;
		for (int f = 0; f < 200 && play.find("expRange(Clone)") == null; f++) Player.Frames(1);
		for (GameObject e; (e = play.find("expRange(Clone)")) != null; Player.Frames(1)) {
			w = e.transform.localScale.x;
			loud = e.audio.clip == e.GetComponent<expRanDis>().sound[1] ? 1 : 0;
		}
		return new[] { v, w, loud };
	}

	// Each icon shows its own boost. Expand (5.4 wide, loud) and speed-up (45, not 15) on the next
	// shot, magnet pulls gold to the counter; after 20 s expand and magnet revert, after 25 s
	// speed-up, and the icons hide.
	[Fact]
	public void power_ups_boost_then_revert () {
		play.load(2, play.stageSaves());
		float t0 = Time.time;
		for (int i = 1; i <= 3; i++) play.get<itemImage>("itemDef" + i).thisMov(i);
		Assert.Same(play.get<itemImage>("itemDef1").expand, play.find("itemDef1").renderer.material.mainTexture);
		Assert.Same(play.get<itemImage>("itemDef3").magnetic, play.find("itemDef3").renderer.material.mainTexture);
		Assert.Equal(new float[] { 45, 5.4f, 1 }, shot());
		Player.Seconds(3);
		killAll();
		Player.Seconds(2.6f);
		Assert.Equal(15.54f, x("gold(Clone)"), 2);
		Player.Seconds(t0 + 19.9f - Time.time);
		Assert.Equal(new float[] { -15, -15, -15 }, icons());
		Player.Seconds(0.2f);
		Assert.Equal(new float[] { -19, -15, -19 }, icons());
		Player.Seconds(4.8f);
		Assert.Equal(new float[] { -19, -15, -19 }, icons());
		Player.Seconds(0.2f);
		Assert.Equal(-19, x("itemDef2"));
		Assert.Equal(new float[] { 15, 2.65f, 0 }, shot());
		killAll();
		Player.Seconds(1.3f);
		float left = x("gold(Clone)");
		Player.Seconds(1);
		Assert.Equal(left, x("gold(Clone)"));
	}

	// A kill's soul flies to the cannon and the bar grows 1/15; the kills at clear stop at 16 of 15.
	[Fact]
	public void souls_fly_in_and_fill_the_gauge_to_goal_plus_one () {
		play.load(2, play.stageSaves());
		Player.Seconds(2);
		kill(enemies()[0]);
		Player.Seconds(1.3f);
		Assert.NotNull(play.find("soul(Clone)"));
		Player.Seconds(0.44f);
		Assert.Equal(new Vector3(0, 1, 0), play.find("soul(Clone)").transform.position);
		Player.Seconds(0.66f);
		Assert.Null(play.find("soul(Clone)"));
		Assert.Equal(1 / 15f, bar());
		for (int i = 0; i < 14; i++) gauge.enemyNum();
		kill(enemies()[0]);
		Player.Seconds(7);
		Assert.Equal(16 / 15f, bar());
	}

	// The 16th kill of 15 clears at the next tick: banner, no enemy left or spawned, counter and
	// screen stop, then the saves and the lobby.
	[Fact]
	public void clear_stops_kills_all_saves_and_goes_to_lobby () {
		play.load(2, play.stageSaves("rankScore=100", "allDieMon=10"));
		Player.Seconds(3);
		for (int i = 0; i < 16; i++) gauge.enemyNum();
		Player.Seconds(3.5f);
		Assert.Equal("Stage 1 Clear", play.text("stageText"));
		Player.Seconds(3.3f);
		Assert.Empty(enemies());
		Assert.Equal("3", play.text("Text3D_Time"));
		Assert.Equal(new Color(0, 0, 0, 1), play.find("fadeOut").renderer.material.color);
		Player.Seconds(0.3f);
		Assert.Equal(1, Application.loadedLevel);
		// rank: 100 / 2 + 10 * exp / 4 ticks * stage 2 + 12 kills + the defence bonus
		Assert.Equal("2 10 100 " + (112 + timeCount.defencePw) + " 12", string.Join(" ", System.Array.ConvertAll(new[] { "Stage", "exp", "playerMoney", "rankScore", "allDieMon" }, PlayerPrefs.GetInt)));
	}

	// Stage 3, levelVal 2: the bar is 3 * 360 + 3 * 2 = 1086; reaching it is not enough, passing it
	// raises one level, then the bar is 6 * 360 + 3 * 5.
	[Fact]
	public void kills_score_and_level_up_once_past_the_bar () {
		play.load(2, play.stageSaves("Stage=3", "exp=1081", "levelVal=2", "playerLevel=3"));
		Player.Seconds(4.1f);
		GameObject[] e = enemies();
		kill(e[0]);
		Assert.Equal("1086", play.text("Text3D_Exp"));
		Assert.Equal(3, PlayerPrefs.GetInt("playerLevel"));
		kill(e[1]);
		kill(e[2]);
		Assert.Equal("1096 4 5 150", play.text("Text3D_Exp") + " " + PlayerPrefs.GetInt("playerLevel") + " " + PlayerPrefs.GetInt("levelVal") + " " + play.text("goldText"));
		for (int i = 0; i < 21; i++) gauge.enemyNum();
		Player.Seconds(8);
		Assert.Equal(4.1f, PlayerPrefs.GetFloat("attPower"), 4);
		Assert.Equal(150, PlayerPrefs.GetInt("playerMoney"));
	}

	// One step a frame in, 2 s held, out; no fade while enemies spawn; fadeOut fades in 0.2 s later.
	[Fact]
	public void stage_bar_slides_in_waits_out_and_cover_fades () {
		play.load(2, play.stageSaves());
		Assert.Equal("Stage 1", play.text("stageText"));
		Assert.Equal(-41, x("stageBar"));
		Player.Frames(41);
		Assert.Equal(0, x("stageBar"));
		Player.Seconds(2);
		Assert.Equal(0, x("stageBar"));
		Player.Frames(42);
		Assert.Equal(42, x("stageBar"));
		Assert.Null(play.find("fadeOut"));
		play.get<stageInfo>("MainCamera").fadeOut();
		Player.Frames(9);
		Assert.Null(play.find("fadeOut"));
		Player.Frames(1);
		Assert.Equal(new Color(0, 0, 0, 0), play.find("fadeOut").renderer.material.color);
		Player.Frames(30);
		Assert.Equal(new Color(0, 0, 0, 1), play.find("fadeOut").renderer.material.color);
	}

	// The aim marker goes after 1.2 s; the wall impact (delayDelete type 1) jumps 80 back, slides 1.5,
	// pulses and goes after 1 s; playAudio sounds only with effects on.
	[Fact]
	public void effects_move_pulse_sound_and_go () {
		play.load(2, play.stageSaves());
		setupOnOff.onEffect = 0;
		play.tap(20, -5);
		Player.Frames(59);
		Assert.NotNull(play.find("bulletTarget_1"));
		Player.Frames(1);
		Assert.Null(play.find("bulletTarget_1"));
		GameObject fx = null;
		for (int i = 0; i < 900 && (fx = play.find("impactSmall(Clone)")) == null; i++) Player.Frames(1);
		float z = fx.transform.position.z;
		Player.Frames(5);
		Assert.Equal(z - 80.5f, fx.transform.position.z, 3);
		Assert.Equal(1.61051f, fx.transform.localScale.x, 4);
		Assert.False(fx.audio.isPlaying);
		setupOnOff.onEffect = 1;
		Player.Frames(10);
		Assert.Equal(z - 81.5f, fx.transform.position.z, 3);
		Assert.Equal(0.95099f, fx.transform.localScale.x, 4);
		Player.Frames(35);
		Assert.Same(fx, play.find("impactSmall(Clone)"));
		Player.Frames(1);
		Assert.NotSame(fx, play.find("impactSmall(Clone)"));
		Assert.True(play.find("impactSmall(Clone)").audio.isPlaying);
	}

	// Over 40 seeds: the ground's texture indices by stage, and the lobby tree top's (-1: its own).
	[Fact]
	public void ground_and_tree_textures_by_stage_and_roll () {
		string got = "";
		foreach (int s in new[] { 19, 20, 39, 40, 0 }) {
			play.load(s > 0 ? 2 : 1, play.stageSaves("Stage=" + s));
			var seen = new SortedSet<int>();
			for (int seed = 0; seed < 40; seed++) {
				Random.seed = seed;
				Player.Load(s > 0 ? 2 : 1);
				Player.Frames(1);
				Renderer r = play.find(s > 0 ? "ground" : "treeTop").renderer;
				seen.Add(System.Array.IndexOf(s > 0 ? play.get<bgSelect>("ground").gnGroundTex : play.get<bgTreeTop>("treeTop").tex, r.material.mainTexture));
			}
			got += s + ":" + string.Join(",", seen) + " ";
		}
		Assert.Equal("19:0,1 20:0,1,2 39:0,1,2 40:0,1,2,3 0:-1,0,1 ", got);
	}

	// The bar's step is 1 / goal.
	[Fact]
	public void gauge_goal_by_stage () {
		string got = "";
		foreach (int s in new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 15, 16, 20, 21 }) {
			play.load(2, play.stageSaves("Stage=" + s));
			gauge.enemyNum();
			Player.Seconds(0.5f);
			got += s + ":" + System.Math.Round(1 / bar()) + " ";
		}
		Assert.Equal("2:15 3:20 4:20 5:30 6:30 7:40 8:40 9:50 10:50 11:60 15:60 16:80 20:80 21:100 ", got);
	}

	// Per stage, each enemy kind's gap between its first two spawns in 29 s, in hundredths of a second
	// (0: it spawned once). Stage 11 shows the level-3 spawner (enemy1) repeating.
	[Fact]
	public void spawner_delays_by_stage_and_level3_repeats_on_11 () {
		string got = "";
		foreach (int s in new[] { 3, 4, 8, 10, 11, 20, 21, 30, 31, 40, 41, 50, 51, 60, 61, 70, 71, 80, 90 }) {
			play.load(2, play.stageSaves("Stage=" + s));
			var t = new SortedDictionary<string, List<int>>();
			var seen = new HashSet<GameObject>();
			for (int f = 0; f < 1450; f++, Player.Frames(1))
				foreach (GameObject g in enemies())
					if (seen.Add(g)) { if (!t.ContainsKey(g.name)) t[g.name] = new List<int>(); t[g.name].Add(f); }
			got += "| " + s + ": ";
			foreach (var p in t) got += p.Key[5] + "=" + (p.Value.Count > 1 ? 2 * (p.Value[1] - p.Value[0]) : 0) + " ";
		}
		Assert.Equal("| 3: 5=150 | 4: 0=250 5=130 | 8: 0=160 5=130 | 10: 0=160 5=360 | 11: 0=160 1=250 5=360 "
			+ "| 20: 0=360 1=180 5=500 | 21: 0=360 1=180 2=250 5=500 | 30: 0=500 1=360 2=200 5=0 "
			+ "| 31: 0=500 1=360 2=200 3=290 5=0 | 40: 0=0 1=500 2=360 3=200 5=0 "
			+ "| 41: 0=0 1=500 2=360 3=200 4=320 5=0 | 50: 0=0 1=0 2=600 3=400 4=220 5=0 "
			+ "| 51: 0=0 1=0 2=600 3=400 4=220 5=0 6=320 | 60: 0=0 1=0 2=0 3=800 4=440 5=0 6=240 "
			+ "| 61: 0=0 1=0 2=0 3=800 4=440 5=0 6=240 7=420 | 70: 0=0 1=0 2=0 3=0 4=800 5=0 6=500 7=260 "
			+ "| 71: 0=0 1=0 2=0 3=0 4=800 5=0 6=500 7=260 8=600 "
			+ "| 80: 0=0 1=0 2=0 3=0 4=0 5=0 6=800 7=0 8=300 | 90: 0=0 1=0 2=0 3=0 4=0 5=0 6=0 7=0 8=300 ", got);
	}
}
