// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: the Android device.
// No device is here: each call a script makes is written to the log, and calls that return an
// object return another stand-in object.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string path;
		internal AndroidJavaObject(string path, bool quiet) { this.path = path; }
		public AndroidJavaObject(string className) : this(className, true) { Scene.Write("device", "new " + className); }

		string Log(string member, object[] args)
		{
			string call = path + "." + member + (args == null ? "" : "(" + string.Join(", ", args) + ")");
			Scene.Write("device", call);
			return call;
		}

		public T GetStatic<T>(string fieldName) { return Result<T>(Log(fieldName, null)); }
		public void Call(string methodName, params object[] args) { Log(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(Log(methodName, args)); }
		public void Dispose() { Log("Dispose", new object[0]); }

		static T Result<T>(string call)
		{
			return typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(call, true) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Handheld
	{
		public static void Vibrate() { Scene.Write("device", "Handheld.Vibrate()"); }
	}
}
