using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level of the example's scenes the way the program does, with fresh saves.</summary>
static class play {
	public static StringWriter log;

	/// <summary>Saves are "key=value"; the first frame runs Start.</summary>
	public static void load (int level, params string[] saves) {
		PlayerPrefs.DeleteAll();
		foreach (string s in saves) PlayerPrefs.SetString(s.Split('=')[0], s.Split('=')[1]);
		Random.seed = 7;
		setupOnOff.onBg = setupOnOff.onEffect = setupOnOff.onVibra = 1;
		Player.Log = log = new StringWriter();
		scenes.register();
		Player.Load(level);
		Player.Frames(1);
	}

	/// <summary>A returning player's saves for the stage (stage 1, attack 4, slot 1, 100 gold), then more.</summary>
	public static string[] stageSaves (params string[] more) {
		return new[] { "Stage=1", "attPower=4", "slotA=1", "playerMoney=100" }.Concat(more).ToArray();
	}

	public static GameObject find (string name) { return GameObject.Find(name); }
	public static T get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string text (string name) { return get<TextMesh>(name).text; }
	public static void tap (float x, float y) { Player.Press(x, y); Player.Release(x, y); }
}
