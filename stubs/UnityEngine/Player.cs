// Stand-in for Unity's engine (UnityEngine): the host's side, which is not Unity API. A host
// registers a builder for each level, loads levels, makes prefabs, runs frames and plays the
// player's pointer and keys, as Unity's player would.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>Where the stand-in writes its screen: texts, prints, errors and device calls.</summary>
		public static TextWriter Log { get { return Scene.log; } set { Scene.log = value; } }

		/// <summary>True once Application.Quit has ended the run.</summary>
		public static bool Quit { get { return Scene.quit; } }

		public static void Level(int level, Action build) { Scene.builders[level] = build; }

		public static void Load(int level) { Scene.quit = false; Scene.Load(level); }

		/// <summary>An object kept out of the scene, for Instantiate to clone into it.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Scene.quit; i++) Scene.Frame();
		}

		public static void Seconds(float seconds) { Frames((int)Math.Round(seconds / Scene.step)); }

		/// <summary>Moves the pointer to a screen point for one frame.</summary>
		public static void Move(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Frames(1);
		}

		public static void Press(float x, float y)
		{
			Input.held = Input.down = true;
			Move(x, y);
		}

		public static void Release(float x, float y)
		{
			Input.held = false;
			Input.up = true;
			Move(x, y);
		}

		/// <summary>Releases a key in the next frame.</summary>
		public static void Key(KeyCode key)
		{
			Input.keyUp = key;
			Frames(1);
		}

		/// <summary>Writes the scene's active objects with their positions and texts.</summary>
		public static void Show()
		{
			foreach (GameObject g in Scene.objects)
			{
				if (!Scene.Active(g)) continue;
				TextMesh t = g.GetComponent<TextMesh>();
				Scene.Write("show", g.name + " " + g.transform.position + (t != null ? " \"" + t.text.Replace("\n", " ") + "\"" : ""));
			}
		}
	}
}
