// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: objects, components,
// scripts and the transform hierarchy. Scene.cs runs them as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Object does not overload == here, so a destroyed object still compares unequal to null,
	/// while in Unity a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>Clones the object with its children and components into the scene.</summary>
		public static Object Instantiate(Object original) { return Scene.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Clone(original, position, rotation); }

		/// <summary>Removes the object at the end of this frame, or t seconds from now.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) Scene.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Scene.now + t)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, destroyed;
		bool _active = true;
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.objects.Add(this);
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			List<GameObject> tree = Scene.Tree(this);
			bool[] was = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
			_active = value;
			if (!Scene.Live(this) || Scene.building) return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (!was[i] && tree[i].activeInHierarchy) Scene.Wake(tree[i]);
				else if (was[i] && !tree[i].activeInHierarchy) Scene.Sleep(tree[i]);
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Scene.Live(this) && !Scene.building && activeInHierarchy) Scene.Wake(mb);
			return c;
		}

		/// <summary>The first active object of the scene with this name.</summary>
		public static GameObject Find(string name)
		{
			// The name is matched whole here, while Unity reads a name containing a slash as a
			// path through the hierarchy.
			foreach (GameObject g in Scene.objects)
				if (g.name == name && Scene.Active(g)) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.objects.FindAll(g => g.tag == tag && Scene.Active(g)).ToArray();
		}

		/// <summary>Calls the method on every script of this object, as a button would.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!Scene.Send(this, methodName, value)) Scene.Write(name, "SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>Fixes up a clone after its fields were copied.</summary>
		internal virtual void Cloned() { }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now; Scene resumes it when its wait is over.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Scene.Step(c)) Scene.coroutines.Add(c);
			return c;
		}

		public void print(object message) { Scene.Write(name, message == null ? "Null" : message.ToString()); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due = -1;
		internal long frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class Transform : Component
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 lossyScale { get { return _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls); } }

		public Vector3 position
		{
			get { return _parent == null ? lp : _parent.TransformPoint(lp); }
			set { lp = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? lr : _parent.rotation * lr; }
			set { lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		internal void SetParent(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }
	}
}
