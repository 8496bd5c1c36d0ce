/*
 * Builds the three levels in code: register gives Player one builder per level number, and each
 * builder, when its level loads, creates named objects at fixed points, adds components and fills
 * the scripts' public fields with the objects and assets they use. The helpers above the builders
 * make a placed object, a child at its parent's origin, a text, a collider box, a set of blank
 * textures or a timed effect, and stage adds pickup for drops. Objects taken from Player.Prefab
 * are handed to scripts as things to spawn, such as the blast area that bulletMove3 instantiates
 * where a bullet lands, while the rest stand in the level.
 */
using UnityEngine;

/// <summary>
/// The scenes that Unity would load, built in code on the stand-in: just the objects that the
/// scripts look up by name and tag, wired as the inspector would, with blank art.
/// </summary>
public static class scenes {

	/// <summary>
	/// These numbers are the ones program.Main passes to Player.Load from its first argument, 0
	/// when there is none, so the title is the level a bare run starts in.
	/// </summary>
	public static void register () {
		Player.Level(0, title);
		Player.Level(1, lobby);
		Player.Level(2, stage);
	}

	static GameObject obj (string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		// On an object with no parent, this world position is also its local position.
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
	static GameObject child (string name, GameObject parent) {
		GameObject g = new GameObject(name);
		// The parent setter keeps the world pose the object was made with, at the origin with no
		// rotation, so the next line is what moves it onto the parent's origin; its world rotation
		// stays identity, which makes its local rotation the inverse of the parent's.
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		return g;
	}
	static TextMesh text (string name, float x, float y, float z) {
		// Returns the TextMesh, not the object; callers reach the object through its gameObject,
		// as Text3D_Exp does.
		return obj(name, x, y, z).AddComponent<TextMesh>();
	}
	static GameObject button (string name, float x, float y, float z, float size) {
		GameObject g = obj(name, x, y, z);
		g.AddComponent<MeshRenderer>();
		// The collider is size by size across and 1 deep, e.g. 10 by 10 by 1 for the lobby
		// buttons; the MeshRenderer gives scripts a material to change, as lobby does for the
		// sub-item buttons.
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return g;
	}
	static Texture[] tex (int n) {
		Texture[] t = new Texture[n];
		// Each slot gets its own Texture, so n states are n distinct objects; n of 0 gives an
		// empty array.
		for (int i = 0; i < n; i++) t[i] = new Texture();
		return t;
	}
	// A particle or effect prefab: drawn, heard when effects are on, gone after time seconds.
	static GameObject effect (string name, float time) {
		GameObject g = Player.Prefab(name);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<AudioSource>().clip = new AudioClip();
		g.AddComponent<playAudio>();
		// stage passes 0.5 for hit and 1 for every other effect it makes.
		g.AddComponent<delayDelete>().timeDel = time;
		return g;
	}

	// ---- level 0: title
	static void title () {
		obj("MainCamera", 0, 0, -10).AddComponent<Camera>();
		screen_click click = obj("screen", 0, 0, 0).AddComponent<screen_click>();
		click.psObj = effect("Particle_click", 1).transform;
		click.Obj_2D = obj("Obj_2D", 0, 0, 0);
		easy_sprite_soldevex sprite = button("sprite", 0, 5, 0, 4).AddComponent<easy_sprite_soldevex>();
		sprite.hor_row = 4; sprite.ver_col = 2;
	}

	// ---- level 1: lobby
	static void lobby () {
		GameObject[] icons = new GameObject[6];
		string[] names = { "musicOn", "musicOff", "effectOn", "effectOff", "vibraOn", "vibraOff" };
		// Icons stand 20 apart from x -50 to 50 (i = 5 gives -50 + 100), all at y 150, in the
		// order of names, which is the order the setupOnOff fields take them below.
		for (int i = 0; i < 6; i++) { icons[i] = obj(names[i], -50 + i * 20, 150, 20); icons[i].AddComponent<MeshRenderer>(); }
		TextMesh total = text("totalDieMon", 0, 170, 20);
		// The setup object comes before start2's, so it sees "connect" before start2 counts the launch.
		for (int i = 0; i <= 6; i++) {
			// i = 0 gives the plain setup object with no collider; i = 1 to 6 give btnSetup1 to
			// btnSetup6 at y 120, each under one icon, e.g. btnSetup3 at -50 + 2 × 20 = -10, below
			// effectOn.
			GameObject g = i == 0 ? obj("setup", 0, 0, 20) : button("btnSetup" + i, -50 + (i - 1) * 20, 120, 20, 10);
			setupOnOff s = g.AddComponent<setupOnOff>();
			// All seven share the one totalDieMon text and the same six icons; only btnID differs.
			s.btnID = i; s.totalObj = total;
			s.musicOn = icons[0]; s.musicOff = icons[1]; s.effectOn = icons[2];
			s.effectOff = icons[3]; s.vibraOn = icons[4]; s.vibraOff = icons[5];
		}

		GameObject cam = obj("MainCamera", 0, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip();
		start2 lobbyMain = cam.AddComponent<start2>();
		lobbyMain.myFont = new Font();
		// Player stats form a column at x -40 from y 60 down to -10, 10 apart; the element costs
		// at x 20 and levels at x 40 share the rows 60 to 30, fire, ice, earth and wind in that
		// order.
		lobbyMain.playerMoneyTxt = text("playerMoney", -40, 60, 30);
		lobbyMain.playerLevelTxt = text("playerLevel", -40, 50, 30);
		lobbyMain.playerAttTxt = text("playerAtt", -40, 40, 30);
		lobbyMain.playerDefTxt = text("playerDef", -40, 30, 30);
		lobbyMain.playerExpTxt = text("playerExp", -40, 20, 30);
		lobbyMain.rankScoreTxt = text("rankScore", -40, 10, 30);
		lobbyMain.stageTxt = text("stage", -40, 0, 30);
		lobbyMain.wpLvTxt = text("wpLv", -40, -10, 30);
		lobbyMain.itemFireGoldTxt = text("costFire", 20, 60, 30);
		lobbyMain.itemIceGoldTxt = text("costIce", 20, 50, 30);
		lobbyMain.itemGroundGoldTxt = text("costEarth", 20, 40, 30);
		lobbyMain.itemWindGoldTxt = text("costWind", 20, 30, 30);
		lobbyMain.LvFireTxt = text("lvFire", 40, 60, 30);
		lobbyMain.LvIceTxt = text("lvIce", 40, 50, 30);
		lobbyMain.LvGroundTxt = text("lvEarth", 40, 40, 30);
		lobbyMain.LvWindTxt = text("lvWind", 40, 30, 30);
		// Four bare anchors, itemBuy1_Mount to itemBuy4_Mount, at x -20, -10, 0 and 10 (i = 1
		// gives -30 + 10).
		for (int i = 1; i <= 4; i++) obj("itemBuy" + i + "_Mount", -30 + i * 10, -40, 30);

		GameObject[] subButtons = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// Buttons at x -20 and 20; subItemType 0 and 1 follow their order, so subItemBtn1 is
			// type 0.
			subButtons[i] = button("subItemBtn" + (i + 1), -20 + i * 40, -80, 20, 10);
			subButtons[i].AddComponent<AudioSource>().clip = new AudioClip();
			subItem s = subButtons[i].AddComponent<subItem>();
			s.stateTex = tex(2); s.subItemType = i;
			// Going through material gives each button its own copy before the texture is set, so
			// one button's texture never lands on the other's.
			subButtons[i].renderer.material.mainTexture = s.stateTex[0];
			// Both start inactive, so GameObject.Find does not return them until something turns
			// them on; subItemManager holds them through the array instead.
			subButtons[i].SetActive(false);
		}
		obj("subItemManager", 0, 0, 0).AddComponent<subItemManager>().subItemBtn = subButtons;

		// The handle sits at y -290 with a 20 by 20 collider; what it moves is rankList, an empty
		// object at x 50.
		button("scrollHandle", 50, -290, 35.5f, 20).AddComponent<touchScroll>().targetMoveObj = obj("rankList", 50, 0, 0);
		obj("admob", 0, 0, 0).AddComponent<admobMenu>();
		GameObject tree = obj("treeTop", 0, 100, 40);
		tree.AddComponent<MeshRenderer>();
		tree.AddComponent<bgTreeTop>().tex = tex(2);
	}

	// ---- level 2: stage; the camera looks down, so a tap at screen x, y is world x, z
	static T pickup<T> (string name) where T : MonoBehaviour {
		// Each drop prefab gets its own AudioSource with a clip and a sphere collider of radius
		// 1.5; the new T is returned so the caller sets its fields.
		GameObject g = Player.Prefab(name);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<AudioSource>().clip = new AudioClip();
		g.AddComponent<SphereCollider>().radius = 1.5f;
		return g.AddComponent<T>();
	}

	static void stage () {
		GameObject cam = obj("MainCamera", 0, 60, 0);
		// Euler(90, 0, 0) turns forward (0, 0, 1) into (0, -1, 0), so from y 60 the camera looks
		// straight down at the origin.
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip();
		mainScript main = cam.AddComponent<mainScript>();
		stageInfo info = cam.AddComponent<stageInfo>();
		GameObject bar = obj("stageBar", -42, 12.5f, -100);
		info.stageBar = bar.transform;
		// Made with child, the text sits at the bar's origin, (-42, 12.5, -100).
		info.meshText = child("stageText", bar).AddComponent<TextMesh>();
		info.fadeOutObj = obj("fadeOut", 0, 20, 0);
		info.fadeOutObj.AddComponent<MeshRenderer>();

		GameObject time = obj("Text3D_Time", 10, 20, 20);
		time.AddComponent<TextMesh>();
		time.AddComponent<AudioSource>().clip = new AudioClip();
		GameObject impact = obj("impactLarge", 0, 5, -20);
		impact.AddComponent<MeshRenderer>();
		// timeCount sits on the timer text and is given impactLarge, a drawn object placed at (0,
		// 5, -20).
		time.AddComponent<timeCount>().impactLargeObj = impact;
		text("Text3D_Exp", -10, 20, 20).gameObject.AddComponent<scoreText>();
		// The TextMesh setter writes this change to the log as soon as the level builds.
		text("Text3D_GameOver", 0, 5, 10).text = "Game Over";
		main.textlife = text("lifeText", -20, 20, 20);
		main.textGold = text("goldText", 15.54f, 20, -42.5f);

		gauge bar2 = obj("gauge", 0, 20, 25).AddComponent<gauge>();
		bar2.circleObj1 = obj("circle1", 12, 20, 25);
		// Both circles stand at one point; only circle2 gets a renderer.
		bar2.circleObj2 = obj("circle2", 12, 20, 25);
		bar2.circleObj2.AddComponent<MeshRenderer>();

		// The cannon lies with its up along -z, as the model does: the base turns, the barrel above
		// it tilts and slides, the aim marker moves out in front along the base's up.
		GameObject canonBase = obj("canon_base", 0, -1, 0);
		canonBase.transform.rotation = Quaternion.Euler(-90, 0, 0);
		GameObject cyl = child("canon_Cyl", canonBase);
		// This offset is in the base's turned frame: Euler(-90, 0, 0) sends local z to world +y,
		// so (0, 0, 2) puts the cylinder at world (0, 1, 0), 2 above the base.
		cyl.transform.localPosition = new Vector3(0, 0, 2);
		GameObject cb = child("canon_CB", cyl);
		// canon_Cyl's world rotation is still identity, so this 0.2 runs along world z, giving the
		// barrel world (0, 1, 0.2).
		cb.transform.localPosition = new Vector3(0, 0, 0.2f);
		// The aim point starts at the base's own origin.
		GameObject aim = child("canon_targDisO", canonBase);
		main.canonBase = canonBase;

		// The blast area spawned by bulletMove3 where a bullet lands; it is tagged Finish, shrunk
		// to 0.4 on each axis and given two clips.
		GameObject expRange = Player.Prefab("expRange");
		expRange.tag = "Finish";
		expRange.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		expRange.AddComponent<SphereCollider>();
		expRange.AddComponent<AudioSource>();
		expRange.AddComponent<expRanDis>().sound = new AudioClip[] { new AudioClip(), new AudioClip() };

		GameObject marker = Player.Prefab("canon_targDis");
		marker.AddComponent<targetDis>();
		GameObject bullet = Player.Prefab("bullet");
		bullet.AddComponent<MeshRenderer>();
		bullet.AddComponent<bulletMove3>().expRangeObj = expRange;
		// Both cannon scripts get the same base, cylinder and barrel transforms, so they move one
		// model; they differ in target marker, aim point and projectile.
		canon_control2 tapCanon = canonBase.AddComponent<canon_control2>();
		tapCanon.canonCB = cb.transform; tapCanon.canonBase = canonBase.transform; tapCanon.canonCyl = cyl.transform;
		tapCanon.canonTarget = aim.transform; tapCanon.canonTarget_dis = marker.transform; tapCanon.bullet = bullet.transform;

		GameObject aimMarker = Player.Prefab("aim_targDis");
		aimMarker.AddComponent<targetDis>();
		// The drag cannon sits on the base with the drag collider, so its shell leaves the way the base
		// turns; its aim point is its own, as the tap cannon moves canon_targDisO after a shot.
		bulletMove2 shell = Player.Prefab("shell").AddComponent<bulletMove2>();
		shell.expRangeObj = expRange.transform; shell.particleObj = effect("shellParticle", 1).transform;
		// The collider is 4 by 2 by 3 and is added before canon_control, so the object already has
		// it when that script is added.
		canonBase.AddComponent<BoxCollider>().size = new Vector3(4, 2, 3);
		canon_control dragCanon = canonBase.AddComponent<canon_control>();
		dragCanon.canonCB = cb.transform; dragCanon.canonBase = canonBase.transform; dragCanon.canonCyl = cyl.transform;
		dragCanon.canonTarget = child("canon_aim", canonBase).transform; dragCanon.canonTarget_dis = aimMarker.transform; dragCanon.bullet = shell.transform;

		// Drops and what they leave behind; itemImage changes these same prefabs.
		GameObject msg = Player.Prefab("getMsg");
		msg.AddComponent<MeshRenderer>();
		msg.AddComponent<getItem>().getTex = tex(3);
		// Gold gets no msgObj, unlike life, weapon and item, which share the one getMsg prefab and
		// its three textures.
		gold goldDrop = pickup<gold>("gold");
		goldDrop.state = false; goldDrop.goldParticle = effect("goldParticle", 1);
		life lifeDrop = pickup<life>("life");
		lifeDrop.state = false; lifeDrop.lifeParticle = effect("lifeParticle", 1); lifeDrop.msgObj = msg;
		weapon weaponDrop = pickup<weapon>("weapon");
		weaponDrop.state = false; weaponDrop.weaponParticle = effect("weaponParticle", 1); weaponDrop.msgObj = msg;
		item itemDrop = pickup<item>("item");
		itemDrop.state = false; itemDrop.itemParticle = effect("itemParticle", 1); itemDrop.msgObj = msg;

		GameObject soulObj = Player.Prefab("soul");
		soulObj.AddComponent<AudioSource>().clip = new AudioClip();
		soulObj.AddComponent<soul>();
		GameObject shadow = Player.Prefab("shadow");
		shadow.AddComponent<MeshRenderer>();
		// hit lasts 0.5 seconds, half as long as the other effects.
		GameObject hit = effect("hit", 0.5f);
		GameObject impactSmall = effect("impactSmall", 1);
		// effect already added the delayDelete, so GetComponent finds it and only its type
		// changes, to 1.
		impactSmall.GetComponent<delayDelete>().type = 1;
		GameObject earth = effect("effectEarth", 1);
		// The earth effect keeps the default sphere radius while the wind effect gets radius 3;
		// each carries its own tag, ground and wind.
		earth.tag = "ground";
		earth.AddComponent<SphereCollider>();
		GameObject wind = effect("effectWind", 1);
		wind.tag = "wind";
		wind.AddComponent<SphereCollider>().radius = 3;

		main.enemyObjLv = new GameObject[9];
		// Entry i of each array belongs to enemy i; life runs 5 to 9 for enemies 0 to 4, then 3
		// for enemy 5, then 10 to 12.
		main.enemyLifeLv = new float[] { 5, 6, 7, 8, 9, 3, 10, 11, 12 };
		main.enemyLifeLvValue = new float[] { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
		for (int i = 0; i < 9; i++) {
			GameObject enemy = Player.Prefab("enemy" + i);
			enemy.tag = "enemy";
			enemy.AddComponent<SphereCollider>().radius = 1;
			enemyMove move = enemy.AddComponent<enemyMove>();
			move.enemyNum = i;
			move.enemyAni = child("enemyAni", enemy);
			move.enemyAni.AddComponent<MeshRenderer>();
			move.enemyAni.AddComponent<Animation>()["walk"].speed = 1;
			// All nine enemies share the same shadow, drop, effect and soul prefabs; only enemyNum
			// and the enemyAni child are their own.
			move.shadowObj = shadow; move.gold = goldDrop.gameObject; move.life = lifeDrop.gameObject; move.weapon = weaponDrop.gameObject; move.item = itemDrop.gameObject;
			move.impactEffectSmall = impactSmall; move.soulObj = soulObj; move.groundEffect = earth;
			move.windEffect = wind; move.hitObj = hit;
			main.enemyObjLv[i] = enemy;
		}

		obj("Particle_congra(Clone)", 0, 5, 2);
		foreach (string name in new string[] { "effectFire", "effectIce" }) {
			GameObject e = obj(name, 0, -50, 0);
			e.AddComponent<MeshRenderer>();
			e.AddComponent<Animation>();
			// Both effects start at y -50, with creat and disp states made through the indexer.
			e.animation["creat"].speed = 1; e.animation["disp"].speed = 1;
		}
		for (int i = 1; i <= 3; i++) {
			// Three items at x -19 and z -26, -22 and -18 (-30 + i × 4), each given the same
			// bullet, blast area and drop prefabs and three textures of its own.
			GameObject def = obj("itemDef" + i, -19, 20, -30 + i * 4);
			def.AddComponent<MeshRenderer>();
			itemImage power = def.AddComponent<itemImage>();
			power.itemTextureNum = i; power.expObj = expRange; power.bullet = bullet;
			power.itemGold = goldDrop.gameObject; power.itemlife = lifeDrop.gameObject;
			power.itemWeapon = weaponDrop.gameObject; power.itemItem = itemDrop.gameObject;
			power.magnetic = new Texture(); power.speedup = new Texture(); power.expand = new Texture();
		}

		GameObject wall = obj("wall", 0, 0, -10);
		wall.tag = "wall";
		// The main wall lies across the field at z -10, 60 wide, 4 high and 1 deep.
		wall.AddComponent<BoxCollider>().size = new Vector3(60, 4, 1);
		GameObject wallParticle = effect("wallParticle", 1);
		GameObject[] subWalls = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			subWalls[i] = Player.Prefab("wallSub" + (i + 1));
			subWalls[i].tag = "wallSub";
			// The sub walls stand at x -8 and 8, both at z -20, each 14 wide.
			subWalls[i].transform.position = new Vector3(i == 0 ? -8 : 8, 0, -20);
			subWalls[i].AddComponent<BoxCollider>().size = new Vector3(14, 4, 1);
			subItemSummon s = subWalls[i].AddComponent<subItemSummon>();
			// Each wall's own subItemSummon is type 1; the button's below keeps its default type
			// and holds both walls.
			s.type = 1; s.particle = wallParticle;
			s.gaugeObj = child("wallGauge", subWalls[i]);
		}
		subItemSummon summon = button("subWallBtn", -22, 0, 5, 4).AddComponent<subItemSummon>();
		summon.subItemObj = subWalls[0]; summon.subItemObj2 = subWalls[1]; summon.particle = wallParticle;

		obj("vibration", 0, 0, 0).AddComponent<vibration>();
		GameObject ground = obj("ground", 0, -3, -20);
		ground.AddComponent<MeshRenderer>();
		// The ground is a 200 by 200 box 3 below the origin; bgSelect gets four textures.
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		ground.AddComponent<bgSelect>().gnGroundTex = tex(4);
	}
}
