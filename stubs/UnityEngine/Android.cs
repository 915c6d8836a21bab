// Stand-in for Unity: the Android Java bridge (no Java side here; each call is logged and returns the type's default)
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string mClassName;

		public AndroidJavaObject(string className, params object[] args) { mClassName = className; Log("new", args); }
		/// <summary>A reference to a Java object the game did not make (a static field such as currentActivity).</summary>
		AndroidJavaObject(string className) { mClassName = className; }

		protected void Log(string member, object[] args)
		{
			Debug.Log("AndroidJava " + mClassName + "." + member + "(" + string.Join(", ", args ?? new object[0]) + ")");
		}

		public void Call(string methodName, params object[] args) { Log(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return default(T); }
		public void CallStatic(string methodName, params object[] args) { Log(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return default(T); }
		public T GetStatic<T>(string fieldName) { Log(fieldName, null); return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(mClassName + "." + fieldName) : default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) { Debug.Log("AndroidJNI.FindClass(" + name + ")"); return IntPtr.Zero; }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { Debug.Log("AndroidJNI.GetStaticFieldID(" + name + ", " + sig + ")"); return IntPtr.Zero; }
		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { Debug.Log("AndroidJNI.GetStaticIntField"); return 0; }
	}
}
