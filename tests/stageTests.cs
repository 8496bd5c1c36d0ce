/*
 * Drives the stage scene (level 2) from a returning player's saves plus per-test extras. Tests
 * wait for spawns and then tap, drag or move an enemy into place. They check life and gold texts,
 * spawned clones and the statics of mainScript, timeCount and setupOnOff. foe, land, shoot and put
 * pin a chosen enemy where a bullet blast or the wall reaches it, while blast and arc run the drag
 * cannon's shell until it lands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class stageTests {
	static void stage (params string[] s) {
		play.load(2, play.stageSaves(s));
	}
	/// <summary>
	/// Returns the enemyMove of the last entry in the tagged array; with no enemy present, the
	/// index is -1 and the call throws.
	/// </summary>
	static enemyMove last () {
		GameObject[] a = GameObject.FindGameObjectsWithTag("enemy");
		return a[a.Length - 1].GetComponent<enemyMove>();
	}
	// The first enemy, 1.1 s in, given this life.
	static enemyMove foe (float life) {
		Player.Seconds(1.1f);
		enemyMove m = last();
		m.enemyLifeLv = life;
		return m;
	}
	// Holds the enemy where a tap at (4, -20) lands until the blast hits it.
	static void land (enemyMove m) {
		// Re-pins the enemy every frame while the bullet flies, so it cannot walk out of the
		// blast; the extra frame lets the hit apply.
		while (play.find("bullet(Clone)") != null) { m.transform.position = new Vector3(5.2f, -0.5f, -26); Player.Frames(1); }
		Player.Frames(1);
	}
	static void shoot (enemyMove m) { play.tap(4, -20); land(m); }
	static void put (enemyMove m, float x, float z) { m.transform.position = new Vector3(x, -0.5f, z); Player.Frames(2); }
	// Runs the drag cannon's shell to the ground: where it lands, its blast and particle stand.
	static Vector3 blast () {
		Assert.NotNull(play.find("shell(Clone)"));
		while (play.find("shell(Clone)") != null) Player.Frames(1);
		Vector3 p = play.find("shellParticle(Clone)").transform.position;
		Assert.Contains(p, GameObject.FindGameObjectsWithTag("Finish").Select(g => g.transform.position));
		Player.Seconds(1.1f);
		return p;
	}
	/// <summary>
	/// Presses at (0, 1), moves to the target twice, releases there and returns where the shell
	/// lands.
	/// </summary>
	static Vector3 arc (float x, float z) { Player.Press(0, 1); Player.Move(x, z); Player.Move(x, z); Player.Release(x, z); return blast(); }

	[Fact]
	public void start_scales_life_and_enemies_spawns_and_escapes () {
		// With Stage=4 the life starts at 108 and is also saved as defPower; the first two spawns
		// have life 5 and 7.
		stage("Stage=4");
		Assert.Equal("108", play.text("lifeText"));
		Assert.Equal("100", play.text("goldText"));
		Assert.Equal(108, PlayerPrefs.GetInt("defPower"));
		Player.Seconds(1.1f);
		Assert.Equal(5f, play.find("enemy5(Clone)").GetComponent<enemyMove>().enemyLifeLv);
		Assert.Equal(7f, play.find("enemy0(Clone)").GetComponent<enemyMove>().enemyLifeLv);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);
		Player.Key(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void tap_fires_at_the_marker_and_the_blast_hurts () {
		stage();
		enemyMove m = foe(10);
		// The tap puts bulletTarget_1 at (5.2, 0, -26), where land holds the enemy, and the bullet
		// moves toward smaller z.
		play.tap(4, -20);
		Assert.Equal(new Vector3(5.2f, 0, -26), play.find("bulletTarget_1").transform.position);
		float z = play.find("bullet(Clone)").transform.position.z;
		Player.Frames(2);
		Assert.True(play.find("bullet(Clone)").transform.position.z < z);
		land(m);
		// Life 10 falls to 6, a 4-point hit with attPower saved as 4.
		Assert.Equal(6f, m.enemyLifeLv);
		Player.Frames(4);
		Assert.Equal(new Vector3(5.2f, 0, -26), play.find("expRange(Clone)").transform.position);
		Assert.True(play.find("expRange(Clone)").transform.localScale.x > 1);
	}

	[Fact]
	public void drag_aims_the_barrel_and_release_fires_the_shell_out_by_its_pitch () {
		stage();
		// Dragging from (0, 1) to (1, 2) pulls canon_CB back to z 2 and pitches the barrel to 20
		// degrees, putting canon_aim near (-3.99, -22.65).
		Player.Press(0, 1); Player.Move(1, 2); Player.Seconds(0.3f);
		Assert.Equal(new Vector3(0, 0, 2), play.find("canon_CB").transform.localPosition);
		Assert.Equal(20f, play.find("canon_Cyl").transform.eulerAngles.x, 2);
		Vector3 aim = play.find("canon_aim").transform.position;
		Assert.Equal(-3.994f, aim.x, 2);
		Assert.Equal(-22.651f, aim.z, 2);
		Player.Release(1, 2);
		Assert.Equal(aim, play.find("aim_targDis(Clone)").transform.position);
		Assert.Equal(new Vector3(0, 0, 0.2f), play.find("canon_CB").transform.localPosition);
		Assert.Equal(Vector3.zero, play.find("canon_aim").transform.localPosition);
		Vector3 side = blast();
		Assert.Equal(-3.09f, side.x, 1);
		Assert.Equal(-17.53f, side.z, 1);
		// Three straight shots along x 0: the longer the drag, the farther the shell lands (z
		// -17.8, -7.6 and -2.2), all below y -0.2.
		Vector3 far = arc(0, 2), mid = arc(0, 1), near = arc(0, 0.2f);
		Assert.True(far.y < -0.2f && mid.y < -0.2f && near.y < -0.2f);
		Assert.Equal(0f, far.x, 3);
		Assert.Equal(-17.8f, far.z, 1);
		Assert.Equal(-7.6f, mid.z, 1);
		Assert.Equal(-2.2f, near.z, 1);
	}

	[Fact]
	public void a_kill_falls_scores_drops_counts_and_goes () {
		stage();
		enemyMove m = foe(4);
		// Points every drop slot at the gold prefab, so whichever slot is picked drops gold.
		m.life = m.weapon = m.item = m.gold;
		m.itemDropValue = 10;
		shoot(m);
		m.allDie();
		Assert.Equal("5", play.text("Text3D_Exp"));
		Player.Seconds(1.3f);
		Assert.True(m.transform.position.y < -0.6f);
		Assert.NotNull(play.find("gold(Clone)"));
		Assert.Equal(1, timeCount.dieMonsterNum);
		Player.Seconds(1.2f);
		Assert.DoesNotContain(m.gameObject, GameObject.FindGameObjectsWithTag("enemy"));
	}

	[Fact]
	public void wall_hits_cost_double_and_game_over_goes_to_the_lobby () {
		stage();
		enemyMove m = foe(5);
		// At (0, -11) the enemy reaches the wall, and life falls from 100 to 92.
		put(m, 0, -11);
		Assert.Equal("92", play.text("lifeText"));
		// A kill by allDie after the wall hit must leave dieMonsterNum at 0.
		m.allDie();
		Player.Seconds(2.5f);
		Assert.Equal(0, timeCount.dieMonsterNum);
		Assert.True(m.transform.position.y < -1);
		Player.Seconds(1);
		Assert.DoesNotContain(m.gameObject, GameObject.FindGameObjectsWithTag("enemy"));
		setupOnOff.onVibra = 0;
		m = last();
		m.enemyDamage = 46;
		put(m, 0, -11);
		// Splitting on vibrate(200) gives two parts, so the log holds exactly one such entry after
		// vibration is switched off.
		Assert.Equal(2, play.log.ToString().Split("vibrate(200)").Length);
		Player.Seconds(3);
		// Game over sets creatState false and moves the game-over text to z -18; the stage text,
		// the fade-out and the return to level 1 follow.
		Assert.False(mainScript.creatState);
		Assert.Equal(-18f, play.find("Text3D_GameOver").transform.position.z);
		Player.Seconds(2.5f);
		Assert.Equal("Last Exp : 0", play.text("stageText"));
		Assert.NotNull(play.find("fadeOut"));
		Assert.Equal(102f, mainScript.playerLife);
		Player.Seconds(3);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void sub_walls_take_enemy_damage_and_sink_when_broken () {
		stage();
		// One tap at (-22, 5) builds both sub walls.
		play.tap(-22, 5);
		Assert.NotNull(play.find("wallSub2(Clone)"));
		GameObject w = play.find("wallSub1(Clone)");
		enemyMove m = foe(5);
		put(m, -8, -21.2f);
		Assert.Contains("sub wall life : 46", play.log.ToString());
		// A default hit leaves sub wall 1 at 46 life with the gauge at 0.9; a 46-damage hit still
		// leaves it at y 0, and the next hit sinks and removes it while wall 2 stays.
		Assert.Equal(0.9f, play.find("wallGauge").transform.localScale.x);
		Player.Seconds(1.5f);
		m = last();
		m.enemyDamage = 46;
		put(m, -8, -21.2f);
		Player.Seconds(1.4f);
		Assert.Equal(0f, w.transform.position.y);
		put(last(), -8, -21.2f);
		Player.Seconds(1);
		Assert.True(w.transform.position.y < 0);
		Player.Seconds(3);
		Assert.Null(play.find("wallSub1(Clone)"));
		Assert.NotNull(play.find("wallSub2(Clone)"));
	}

	[Fact]
	public void pickups_rise_fly_home_when_tapped_or_go () {
		stage();
		// Drop prefabs come from the enemy template at index 5 of mainScript.enemyObjLv.
		enemyMove p = play.get<mainScript>("MainCamera").enemyObjLv[5].GetComponent<enemyMove>();
		Texture[] tex = p.life.GetComponent<life>().msgObj.GetComponent<getItem>().getTex;
		mainScript.goldStatic = 20;
		GameObject[] drops = { p.gold, p.life, p.weapon, p.item, p.gold };
		// Five drops stand along x -12 to 12 at z -20; after 6 frames, gold has risen to y 15 and
		// life to y 10.
		for (int i = 0; i < 5; i++) Object.Instantiate(drops[i], new Vector3(i * 6 - 12, 0, -20), Quaternion.Euler(45, 0, 0));
		Player.Frames(6);
		Assert.Equal(15f, play.find("gold(Clone)").transform.position.y);
		Assert.Equal(10f, play.find("life(Clone)").transform.position.y);
		play.tap(-12, -20); Player.Seconds(1);
		// With goldStatic 20, one gold pickup takes the shown gold from 100 to 120, while the
		// untapped gold at x 12 stays until it expires.
		Assert.Equal("120", play.text("goldText"));
		Assert.Equal(new Vector3(12, 15, -20), play.find("gold(Clone)").transform.position);
		play.tap(-6, -20); Player.Frames(20);
		Assert.Equal("112", play.text("lifeText"));
		Assert.Same(tex[0], play.find("getMsg(Clone)").renderer.material.mainTexture);
		Player.Seconds(1);
		play.tap(0, -20); Player.Frames(20);
		Assert.Equal(4.25f, mainScript.bulletDamegeLv);
		Assert.Same(tex[1], play.find("getMsg(Clone)").renderer.material.mainTexture);
		Player.Seconds(1);
		play.tap(6, -20); Player.Frames(20);
		Assert.Same(tex[2], play.find("getMsg(Clone)").renderer.material.mainTexture);
		Assert.Contains(-15f, new[] { 1, 2, 3 }.Select(i => play.find("itemDef" + i).transform.position.x));
		Player.Seconds(1);
		Assert.Null(play.find("gold(Clone)"));
	}

	[Fact]
	public void burning_takes_half_life_and_hits_the_wall_harder () {
		// Fire at level 90: two hits take life 20 to 4, and a wall hit then costs 10.5 (100 to
		// 89.5).
		stage("propFireLv=90");
		enemyMove m = foe(20);
		shoot(m);
		Assert.NotNull(play.find("effectFire(Clone)"));
		shoot(m);
		Assert.Equal(4f, m.enemyLifeLv);
		put(m, 0, -11);
		Assert.Equal("89.5", play.text("lifeText"));
	}

	[Fact]
	public void ice_freezes_burns_too_and_thaws () {
		stage("slotA=2", "propIceLv=172");
		enemyMove m = foe(20);
		shoot(m);
		mainScript.creatState = false;
		shoot(m);
		Assert.Equal(4f, m.enemyLifeLv);
		// After the freezing hits, the enemy stays still for 23 s; 1.5 s later the ice effect is
		// gone and it has moved toward larger z.
		Vector3 p = m.transform.position;
		Player.Seconds(23);
		Assert.Equal(p, m.transform.position);
		Assert.NotNull(play.find("effectIce(Clone)"));
		Player.Seconds(1.5f);
		Assert.Null(play.find("effectIce(Clone)"));
		Assert.True(m.transform.position.z > p.z);
		m.enemyLifeLv = 100;
		shoot(m);
		Assert.NotNull(play.find("effectIce(Clone)"));
		// A fresh freeze is followed by allDie, which must clear the ice effect within 2.5 s.
		m.allDie();
		Player.Seconds(2.5f);
		Assert.Null(play.find("effectIce(Clone)"));
	}

	[Fact]
	public void earth_and_wind_hits_add_their_levels () {
		// Earth at 272 takes life 300 to 20 in one shot, and wind at 272 takes it to 183.2.
		stage("slotA=3", "propEarthLv=272");
		enemyMove m = foe(300);
		shoot(m);
		Player.Frames(1);
		Assert.Equal(20f, m.enemyLifeLv);
		stage("slotA=4", "propWindeLv=272");
		m = foe(300);
		shoot(m);
		Player.Frames(1);
		Assert.Equal(183.2f, m.enemyLifeLv, 3);
	}

	[Fact]
	public void drag_keeps_to_its_bands () {
		stage();
		// Dragging up to y 3 leaves the aim unmoved, and a sideways move to x 9 does not turn the
		// base.
		Player.Press(0, 1); Player.Move(0, 3);
		Assert.Equal(Vector3.zero, play.find("canon_aim").transform.localPosition);
		Vector3 turn = play.find("canon_base").transform.eulerAngles;
		Player.Move(9, 1);
		Assert.Equal(turn, play.find("canon_base").transform.eulerAngles);
	}

	[Fact]
	public void a_second_tap_within_the_delay_does_not_fire () {
		stage();
		// Two taps in the same frame create only one target; after 6 frames another shot is
		// allowed.
		play.tap(4, -20); play.tap(4, -20);
		Assert.Null(play.find("bulletTarget_2"));
		Player.Frames(6);
		play.tap(4, -20);
		Assert.NotNull(play.find("bulletTarget_2"));
	}
}
