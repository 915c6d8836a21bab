// Stand-in for Unity: the player loop. The host calls Engine.RunFrame() once a frame; it calls Start before a
// script's first Update, then FixedUpdate, the physics step (triggers), Update, animation curves and events, due Invokes, coroutines and
// LateUpdate, and destroys what Destroy queued at the end of the frame. Awake/OnEnable/OnDisable/OnDestroy follow
// activation as in Unity. An exception in a script is logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> sScene = new List<GameObject>();
		internal static readonly List<Invocation> sInvokes = new List<Invocation>();
		internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

		/// <summary>While true, new GameObjects are assets (prefab templates): outside the scene, no lifecycle.</summary>
		public static bool AssetMode;
		/// <summary>Exceptions thrown by scripts, logged as Unity logs them.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		static readonly List<Action> sNextFrame = new List<Action>();
		/// <summary>Runs an answer of the phone's side (a service callback) at the start of the next frame, as it arrives later on a phone.</summary>
		public static void NextFrame(Action answer) { sNextFrame.Add(answer); }

		internal class Invocation { public MonoBehaviour pOwner; public string pName; public float pTime, pRepeat; }

		#region Frame
		public static void RunFrame(float deltaTime = 1f / 60f)
		{
			Time.Advance(deltaTime);
			Input.BeginFrame();
			foreach (Action answer in sNextFrame.ToArray()) { sNextFrame.Remove(answer); answer(); }
			foreach (MonoBehaviour mb in Live())
				if (!mb.mStarted && mb.mAwoken) { mb.mStarted = true; Call(mb, "Start"); }
			// FixedUpdate and the physics step run exactly once per frame here, stepping by the
			// frame's scaled delta, whereas Unity runs them zero or more times a frame at a fixed
			// interval.
			foreach (MonoBehaviour mb in Live()) if (mb.mStarted) Call(mb, "FixedUpdate");
			Physics.Simulate(Time.fixedDeltaTime);
			foreach (MonoBehaviour mb in Live()) if (mb.mStarted) Call(mb, "Update");
			Animator.sWithClips.RemoveAll(a => a.mDestroyed);
			foreach (Animator a in Animator.sWithClips.ToArray()) if (a.mEnabled && a.gameObject.activeInHierarchy) a.FireEvents();
			foreach (Invocation inv in sInvokes.ToArray())
			{
				if (inv.pTime > Time.time || !sInvokes.Contains(inv)) continue;
				if (inv.pRepeat >= 0f) inv.pTime += Math.Max(inv.pRepeat, 0.0001f); else sInvokes.Remove(inv);
				if (inv.pOwner) Call(inv.pOwner, inv.pName); else sInvokes.Remove(inv);
			}
			foreach (Coroutine c in sCoroutines.ToArray()) Step(c);
			sCoroutines.RemoveAll(c => c.pDone);
			foreach (MonoBehaviour mb in Live()) if (mb.mStarted) Call(mb, "LateUpdate");
			foreach (var pair in sDestroyQueue.ToArray())
				if (pair.Value <= Time.time) { sDestroyQueue.Remove(pair); DestroyNow(pair.Key); }
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in sScene.ToArray())
				if (!go.mDestroyed && go.activeInHierarchy)
					foreach (Component c in go.mComponents.ToArray())
						if (c is MonoBehaviour mb && mb.mEnabled && !mb.mDestroyed) list.Add(mb);
			return list;
		}

		/// <summary>Destroys every object of the scene and forgets time, input and registered resources (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in sScene.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			sScene.Clear(); sInvokes.Clear(); sCoroutines.Clear(); sDestroyQueue.Clear(); sNextFrame.Clear(); Exceptions.Clear(); Animator.sWithClips.Clear();
			Time.Reset(); Input.touches = new Touch[0]; Input.buttons.Clear(); Resources.Clear();
		}
		#endregion

		#region Lifecycle
		internal static void Adopt(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) { t.gameObject.mIsAsset = false; sScene.Add(t.gameObject); }
			if (root.activeInHierarchy) Propagate(root, true);
		}

		internal static void Propagate(GameObject go, bool active)
		{
			if (go.mIsAsset) return;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.mDestroyed) continue;
				if (active) Activate(mb);
				else if (mb.mAwoken && mb.mEnabled) { Call(mb, "OnDisable"); foreach (Coroutine r in sCoroutines) if (r.pOwner == mb) r.pDone = true; }
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
				if (child.gameObject.mActiveSelf) Propagate(child.gameObject, active);
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.mAwoken) { mb.mAwoken = true; Call(mb, "Awake"); }
			if (mb.mEnabled && !mb.mDestroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void QueueDestroy(Object obj, float delay) { sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.mChildren.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy && !go.mIsAsset;
				foreach (Component c in go.mComponents.ToArray()) Remove(c, active);
				go.transform.mParent?.mChildren.Remove(go.transform);
				go.transform.mParent = null;
				go.mDestroyed = true;
				sScene.Remove(go);
			}
			else if (obj is Component c && !(c is Transform)) { Remove(c, c.gameObject.activeInHierarchy && !c.gameObject.mIsAsset); c.gameObject.mComponents.Remove(c); }
			else obj.mDestroyed = true;
		}

		static void Remove(Component c, bool active)
		{
			if (c is MonoBehaviour mb && mb.mAwoken)
			{
				if (active && mb.mEnabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.mDestroyed = true;
		}
		#endregion

		#region Calls
		internal static MethodInfo FindMethod(Type type, string name, object arg)
		{
			string key = type.FullName + "." + name + (arg == null ? "" : ":" + arg.GetType().FullName);
			if (sMethods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethod) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { found = m; break; }
					if (ps.Length == 0 && found == null) found = m;
				}
			return sMethods[key] = found;
		}

		internal static bool Call(Component target, string name) { return CallMessage(target, name, null); }

		internal static bool CallMessage(Component target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name, arg);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Exceptions.Add(e.InnerException); Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Step(Coroutine c)
		{
			if (c.pDone) return;
			if (!c.pOwner || !c.pOwner.gameObject.activeInHierarchy) { c.pDone = true; return; }
			if (c.pWaitUntil > Time.time || (c.pWaitFor != null && !c.pWaitFor.pDone)) return;
			c.pWaitFor = null;
			while (c.pStack.Count > 0)
			{
				IEnumerator top = c.pStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Exceptions.Add(e); Debug.LogException(e); c.pDone = true; return; }
				if (!more) { c.pStack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.pStack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.pWaitUntil = Time.time + w.pSeconds;
				else if (y is Coroutine other) c.pWaitFor = other;
				return;
			}
			c.pDone = true;
		}
		#endregion
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			// fixedDeltaTime is overwritten with the frame's scaled delta on every Advance, so a
			// value a script assigns lasts only until the next frame; in Unity it is a setting the
			// engine keeps.
			deltaTime = dt * timeScale; fixedDeltaTime = deltaTime;
			// realtimeSinceStartup adds the unscaled dt that the host passes rather than reading a
			// wall clock as Unity does.
			time += deltaTime; realtimeSinceStartup += dt; frameCount++;
		}
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0f; timeScale = 1f; frameCount = 0; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Application
	{
		/// <summary>
		/// Settable here and Android by default; in Unity the platform is read-only and comes from
		/// the device.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Always false here, whereas Unity answers true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static string dataPath { get; set; } = ".";
		public static string persistentDataPath { get; set; } = ".";
		public static int targetFrameRate { get; set; } = 60;
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Debug
	{
		/// <summary>Where the log goes; standard output unless the host points it elsewhere.</summary>
		public static System.IO.TextWriter Out = Console.Out;
		public static void Log(object message) { Out.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Out.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Out.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Out.WriteLine("Exception: " + e); }
		/// <summary>
		/// Draws nothing here; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	#region Input
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Input as the phone reports it; the host sets touches and buttons before each frame.</summary>
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static readonly HashSet<string> buttons = new HashSet<string>();
		static HashSet<string> sLastButtons = new HashSet<string>();

		internal static void BeginFrame() { sLastButtons = new HashSet<string>(buttons); }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return touches.Length > 0 ? (Vector3)touches[0].position : Vector3.zero; } }
		/// <summary>
		/// A name the host never added gives false here, while Unity throws an ArgumentException
		/// for a button that is not set up in its input settings.
		/// </summary>
		public static bool GetButton(string name) { return sLastButtons.Contains(name); }
	}
	#endregion

	#region Resources
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	/// <summary>Unity holds prefabs as assets: the host registers each template under its path (or a factory for a
	/// family of paths). TextAssets are read from Resources/&lt;path&gt;.bytes or .txt under Application.dataPath; a
	/// typed load of art that nobody registered answers a blank placeholder named after its path.</summary>
	public static class Resources
	{
		static readonly List<KeyValuePair<string, Object>> sAssets = new List<KeyValuePair<string, Object>>();
		static readonly List<KeyValuePair<string, Func<string, Object>>> sFamilies = new List<KeyValuePair<string, Func<string, Object>>>();

		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) { t.gameObject.mIsAsset = true; Engine.sScene.Remove(t.gameObject); }
			if (asset.mName == "") asset.mName = path.Substring(path.LastIndexOf('/') + 1);
			sAssets.Add(new KeyValuePair<string, Object>(path, asset));
		}
		public static void RegisterFamily(string prefix, Func<string, Object> factory) { sFamilies.Add(new KeyValuePair<string, Func<string, Object>>(prefix, factory)); }
		internal static void Clear() { sAssets.Clear(); sFamilies.Clear(); }

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			foreach (var pair in sAssets) if (pair.Key == path && (type == null || type.IsInstanceOfType(pair.Value))) return pair.Value;
			foreach (var family in sFamilies)
				if (path.StartsWith(family.Key))
				{
					bool was = Engine.AssetMode;
					Engine.AssetMode = true;
					Object made = family.Value(path);
					Engine.AssetMode = was;
					if (made != null) { Register(path, made); return Load(path, type); }
				}
			foreach (string ext in new[] { ".bytes", ".txt" })
			{
				string file = System.IO.Path.Combine(Application.dataPath, "Resources", path + ext);
				if (System.IO.File.Exists(file)) return new TextAsset { mName = path, bytes = System.IO.File.ReadAllBytes(file) };
			}
			if (type == null || type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset)) return null;
			// Unity answers null for a path with no asset; here any type with a parameterless
			// constructor, public or not, gets a blank instance, registered so later loads of the
			// same path return that object.
			var blank = (Object)Activator.CreateInstance(type, true);
			Register(path, blank);
			return blank;
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type type)
		{
			return sAssets.FindAll(p => p.Key.StartsWith(path + "/") && type.IsInstanceOfType(p.Value)).ConvertAll(p => p.Value).ToArray();
		}
		/// <summary>
		/// Does nothing here; Unity unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Unity's operation reports progress and completion; this one is an empty instruction, so
		/// a coroutine that yields it resumes on the next frame like a plain yield.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
	public class AsyncOperation : YieldInstruction { }
	#endregion
}
