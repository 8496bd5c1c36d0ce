// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: plain holders for
// what Unity draws and plays. Nothing is drawn or heard; a TextMesh's text goes to the log.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;

		public Material() { }
		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material();
		bool own;

		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

		/// <summary>This renderer's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get { if (!own) { shared = new Material(shared); own = true; } return shared; }
			set { shared = value; own = true; }
		}

		internal override void Cloned() { own = false; }
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		string _text = "";
		/// <summary>Each change is written to the log, as the player would see it.</summary>
		public string text
		{
			get { return _text; }
			set { if (value != _text) Scene.Write(name, value); _text = value; }
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Component
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
		}

		public bool Play(string name) { return true; }

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) copy[s.Key] = new AnimationState { speed = s.Value.speed };
			states = copy;
		}
	}
}
