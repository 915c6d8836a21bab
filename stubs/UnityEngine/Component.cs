// Stand-in for Unity: Component, Behaviour and MonoBehaviour (Invoke, coroutines with WaitForSeconds and nested
// IEnumerators), and the attributes the scripts carry.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject?.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public bool CompareTag(string aTag) { return mGameObject.tag == aTag; }

		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { mGameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { mGameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { mGameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { mGameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { mGameObject.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour mb && mb.mAwoken && gameObject.activeInHierarchy && !gameObject.mIsAsset)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return mEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;
		public bool useGUILayout { get; set; } = true;

		public static void print(object message) { Debug.Log(message); }

		#region Invoke
		public void Invoke(string methodName, float time) { Engine.sInvokes.Add(new Engine.Invocation { pOwner = this, pName = methodName, pTime = Time.time + time, pRepeat = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.sInvokes.Add(new Engine.Invocation { pOwner = this, pName = methodName, pTime = Time.time + time, pRepeat = repeatRate }); }
		public void CancelInvoke() { Engine.sInvokes.RemoveAll(i => i.pOwner == this); }
		public void CancelInvoke(string methodName) { Engine.sInvokes.RemoveAll(i => i.pOwner == this && i.pName == methodName); }
		public bool IsInvoking(string methodName) { return Engine.sInvokes.Exists(i => i.pOwner == this && i.pName == methodName); }
		public bool IsInvoking() { return Engine.sInvokes.Exists(i => i.pOwner == this); }
		#endregion

		#region Coroutines
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { pOwner = this };
			c.pStack.Push(routine);
			Engine.sCoroutines.Add(c);
			Engine.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName, value);
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			Coroutine c = StartCoroutine(routine);
			c.pName = methodName;
			return c;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.pDone = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Engine.sCoroutines) if (c.pOwner == this && c.pStack.Contains(routine)) c.pDone = true; }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in Engine.sCoroutines) if (c.pOwner == this && c.pName == methodName) c.pDone = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in Engine.sCoroutines) if (c.pOwner == this) c.pDone = true; }
		#endregion
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour pOwner;
		internal string pName;
		internal readonly System.Collections.Generic.Stack<IEnumerator> pStack = new System.Collections.Generic.Stack<IEnumerator>();
		internal float pWaitUntil;
		internal Coroutine pWaitFor;
		internal bool pDone;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float pSeconds;
		public WaitForSeconds(float seconds) { pSeconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	#region Attributes
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class Range : Attribute { public Range(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class Header : Attribute { public Header(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class Tooltip : Attribute { public Tooltip(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class Multiline : Attribute { public Multiline() { } public Multiline(int lines) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextArea : Attribute { public TextArea() { } public TextArea(int min, int max) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
	#endregion
}
