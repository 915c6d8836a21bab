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

		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { mGameObject.SendMessage(methodName, value, options); }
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
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;

		#region Invoke
		public void Invoke(string methodName, float time) { Engine.sInvokes.Add(new Engine.Invocation { pOwner = this, pName = methodName, pTime = Time.time + time, pRepeat = -1f }); }
		#endregion

		#region Coroutines
		/// <summary>
		/// On an object that is inactive in the hierarchy, the first Step marks the routine done
		/// before it runs and nothing is logged; Unity instead logs an error and does not start it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { pOwner = this };
			c.pStack.Push(routine);
			Engine.sCoroutines.Add(c);
			Engine.Step(c);
			return c;
		}
		#endregion
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour pOwner;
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

	#region Attributes
	/// <summary>
	/// Takes one or two types here, while Unity's attribute also has a three-type constructor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	#endregion
}
