// Stand-in for Unity: Object, the root of every engine object, with Unity's "destroyed equals null" rule,
// Instantiate as a deep copy of a GameObject hierarchy (references inside the copy remapped) and Destroy at frame end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int sNextId = 1;
		internal bool mDestroyed;
		internal string mName = "";
		readonly int mId = sNextId++;

		public virtual string name { get { return mName; } set { mName = value; } }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.mDestroyed, bn = ReferenceEquals(b, null) || b.mDestroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return mId; }

		#region Instantiate
		public static Object Instantiate(Object original) { return Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation, null); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, null, null, parent); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation, null); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.mName = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyHierarchy(source, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			root.mName = source.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			Engine.Adopt(root);
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true);
			go.tag = src.tag; go.layer = src.layer; go.mActiveSelf = src.mActiveSelf;
			map[src] = go; map[src.transform] = go.transform;
			Transform t = go.transform, s = src.transform;
			t.mLocalPosition = s.mLocalPosition; t.mLocalRotation = s.mLocalRotation; t.mLocalScale = s.mLocalScale;
			foreach (Component c in src.mComponents)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.mGameObject = go;
				if (c is Behaviour b) ((Behaviour)copy).mEnabled = b.mEnabled;
				go.mComponents.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in s.mChildren)
				CopyHierarchy(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly == typeof(Object).Assembly && t != src.GetType() && (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component))) break;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					bool stubField = t.Assembly == typeof(Object).Assembly;
					if (!stubField && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!stubField && !Serializable(f.FieldType)) continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			return t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(CloneValue(e, map));
				return copy;
			}
			if (v is IDictionary dict)
			{
				var copy = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry e in dict) copy[e.Key] = CloneValue(e.Value, map);
				return copy;
			}
			string ns = v.GetType().Namespace ?? "";
			if (ns == "UnityEngine" || ns.StartsWith("System") || !v.GetType().IsSerializable) return v;
			object clone = v.GetType().IsValueType ? v : Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, clone, map);
			return clone;
		}
		#endregion

		#region Destroy and find
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		/// <summary>
		/// This stub's body is empty, so nothing is kept; in Unity this keeps the target's root
		/// object alive when a new scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindObjectsOfType(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.sScene.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.mComponents) if (type.IsInstanceOfType(c) && !c.mDestroyed) found.Add(c);
			}
			return found.ToArray();
		}
		#endregion
	}
}
