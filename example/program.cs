using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the level named by the first argument (0 when none) and feeds the
/// player's input from standard input, a line at a time, until it ends or the game quits.
/// </summary>
public static class program {

	static float num (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Main (string[] args) {
		scenes.register();
		Player.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Player.Frames(1);
		string line;
		while (!Player.Quit && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0]) {
			case "tap":
				Player.Press(num(w[1]), num(w[2]));
				Player.Release(num(w[1]), num(w[2]));
				break;
			case "drag":
				Player.Press(num(w[1]), num(w[2]));
				for (int i = 1; i <= 10; i++)
					Player.Move(num(w[1]) + (num(w[3]) - num(w[1])) * i / 10, num(w[2]) + (num(w[4]) - num(w[2])) * i / 10);
				Player.Release(num(w[3]), num(w[4]));
				break;
			case "key":
				Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "wait":
				Player.Seconds(num(w[1]));
				break;
			case "show":
				Player.Show();
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) Player.Log.WriteLine("no object " + w[1]);
				else target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
				break;
			default:
				Player.Log.WriteLine("unknown input: " + line);
				break;
			}
		}
	}
}
