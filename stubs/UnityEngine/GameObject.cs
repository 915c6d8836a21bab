// Stand-in for Unity: GameObject, a named holder of components in the scene, with activation, tags, layers,
// component lookup, RequireComponent and SendMessage by method name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mIsAsset;
		readonly Transform mTransform;

		/// <summary>
		/// This stub accepts any string as a tag, whereas Unity throws when the tag is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Engine.AssetMode) { }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			mName = name;
			mIsAsset = asset;
			mTransform = new Transform { mGameObject = this };
			mComponents.Add(mTransform);
			if (!asset) Engine.sScene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && !mDestroyed && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == mActiveSelf) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (!mIsAsset && was != activeInHierarchy) Engine.Propagate(this, !was);
		}

		#region Components
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
				foreach (Type r in new[] { req.m_Type0, req.m_Type1 })
					if (r != null && GetComponent(r) == null) AddComponent(r);
			var c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (!mIsAsset && activeInHierarchy) Engine.Activate(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents)
				for (Type t = c.GetType(); t != null && !c.mDestroyed; t = t.BaseType) if (t.Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in mComponents) if (c is T t && !c.mDestroyed) found.Add(t);
			return found.ToArray();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			Component[] all = GetComponentsInChildren(typeof(T), includeInactive, true);
			return all.Length > 0 ? (T)(object)all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive, true), c => (T)(object)c);
		}
		internal Component[] GetComponentsInChildren(Type type, bool includeInactive, bool recurse)
		{
			var found = new List<Component>();
			Collect(this, type, includeInactive, recurse, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, bool includeInactive, bool recurse, List<Component> found)
		{
			if (!includeInactive && !go.activeInHierarchy && !go.mIsAsset) return;
			foreach (Component c in go.mComponents) if (type.IsInstanceOfType(c) && !c.mDestroyed) found.Add(c);
			if (recurse) foreach (Transform child in go.transform.mChildren.ToArray()) Collect(child.gameObject, type, includeInactive, true, found);
		}
		#endregion

		#region Messages
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in mComponents.ToArray())
					if (c is MonoBehaviour && !c.mDestroyed) received |= Engine.CallMessage(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		#endregion

		#region Find
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.sScene.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy || go.name != path[0]) continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.Find(path[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		#endregion
	}
}
