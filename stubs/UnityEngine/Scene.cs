// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: the player loop.
// It holds the scene, sends the scripts their messages by name, runs coroutines, clones and
// destroys objects and loads levels. Not Unity API; the host drives it through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static long frame;
		internal static double now;
		internal static bool building, quit;
		internal static int pendingLevel = -1, loadedLevel;
		internal static TextWriter log = Console.Out;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Write(string who, string text)
		{
			log.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,7:0.00} {1}: {2}", now, who, text));
		}

		internal static bool Live(GameObject g) { return !g.destroyed && !g.transform.root.gameObject.prefab; }

		/// <summary>In the scene and active: what Find, the frame, physics and the camera see.</summary>
		internal static bool Active(GameObject g) { return Live(g) && g.activeInHierarchy; }

		/// <summary>Whether game time t has come, within rounding.</summary>
		static bool Reached(double t) { return now + 1e-4 >= t; }

		internal static List<GameObject> Tree(GameObject g)
		{
			List<GameObject> list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
			return list;
		}

		static List<MonoBehaviour> Behaviours(GameObject g) { return g.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c); }

		// ---- messages

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the named method, if the script has one; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				IEnumerator routine = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }) as IEnumerator;
				if (routine != null) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Error(mb, e.InnerException); }
			return true;
		}

		internal static bool Send(GameObject g, string name, object arg)
		{
			bool any = false;
			foreach (MonoBehaviour mb in Behaviours(g)) any |= Send(mb, name, arg);
			return any;
		}

		static void Error(MonoBehaviour mb, Exception e)
		{
			Write(mb.gameObject.name, e.GetType().Name + ": " + e.Message + " (in " + mb.GetType().Name + ")");
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
			Send(mb, "OnEnable", null);
		}

		internal static void Wake(GameObject g) { foreach (MonoBehaviour mb in Behaviours(g)) if (!g.destroyed && g.activeInHierarchy) Wake(mb); }

		/// <summary>OnDisable, and the script's coroutines stop.</summary>
		static void Sleep(MonoBehaviour mb)
		{
			if (mb.awoken) Send(mb, "OnDisable", null);
			coroutines.RemoveAll(c => c.owner == mb);
		}

		internal static void Sleep(GameObject g) { foreach (MonoBehaviour mb in Behaviours(g)) Sleep(mb); }

		// ---- coroutines

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e) { Error(c.owner, e); return false; }
			// Anything yielded other than WaitForSeconds, a started Coroutine included, resumes on
			// the next frame; Unity would wait for a yielded coroutine to finish.
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.due = w != null ? now + w.seconds : -1;
			c.frame = frame;
			return true;
		}

		static bool Due(Coroutine c) { return c.due >= 0 ? Reached(c.due) : frame > c.frame; }

		// ---- cloning

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				// Every instance field is copied, private and non-serialized ones too, and only
				// arrays get a fresh copy; Unity copies only serialized fields and also gives the
				// clone its own lists.
				for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
				((Component)pair.Value).Cloned();
			}
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			if (!building)
				foreach (GameObject g in Tree(copy)) if (g.activeInHierarchy) Wake(g);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag };
			if (!src.activeSelf) g.SetActive(false);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.SetParent(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array a = value as Array;
			if (a == null) return value;
			Array copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		// ---- destroying and loading

		static void DestroyNow(Object obj)
		{
			// Destroyed scripts get only OnDisable here; OnDestroy, which Unity calls on each
			// script of a destroyed component or object, is never sent.
			GameObject g = obj as GameObject;
			if (g == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy) Sleep((MonoBehaviour)c);
				c.gameObject.components.Remove(c);
				return;
			}
			if (g.destroyed) return;
			List<GameObject> tree = Tree(g);
			foreach (GameObject t in tree) if (Active(t)) Sleep(t);
			foreach (GameObject t in tree) { t.destroyed = true; objects.Remove(t); }
			g.transform.SetParent(null);
		}

		internal static void Load(int level)
		{
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Physics.touching.Clear();
			Input.target = null;
			loadedLevel = level;
			building = true;
			try { builders[level](); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) if (Active(g)) Wake(g);
		}

		// ---- the frame

		static void Each(string message)
		{
			foreach (GameObject g in objects.ToArray())
				foreach (MonoBehaviour mb in Behaviours(g))
				{
					if (!Active(g) || !g.components.Contains(mb)) continue;
					// Start comes once, before the first FixedUpdate and Update; an object made later in
					// the frame starts in the next.
					if (message == "Start") { if (mb.started) continue; mb.started = true; }
					else if (!mb.started && (message == "Update" || message == "FixedUpdate")) continue;
					Send(mb, message, null);
				}
		}

		/// <summary>One frame: Start, FixedUpdate, collisions, the pointer, Update, coroutines, then
		/// the destroys and level load that are due.</summary>
		internal static void Frame()
		{
			frame++;
			now = frame * (double)step;
			Each("Start");
			// FixedUpdate runs exactly once a frame, since each frame is one fixed 0.02 s step;
			// Unity may run it zero or several times per Update.
			Each("FixedUpdate");
			Physics.Step();
			Input.SendMouse();
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c) || !Due(c)) continue;
				if (!Step(c)) coroutines.Remove(c);
			}
			for (int i = 0; i < destroyQueue.Count; i++)
				if (Reached(destroyQueue[i].Value)) { DestroyNow(destroyQueue[i].Key); destroyQueue.RemoveAt(i--); }
			Input.EndFrame();
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		internal static void Quit()
		{
			Each("OnApplicationQuit");
			quit = true;
		}
	}
}
