// Stand-in for the engine's object model: Object (name, null test of destroyed objects, Destroy,
// Instantiate, FindObjectOfType, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool _destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		/// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a._destroyed, bNull = (object)b == null || b._destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// Destroyed at the end of the frame (OnDisable, OnDestroy).
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// Destroyed at the end of the frame once t seconds of game time have passed.
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Host._destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// Destroys at once (for the end of the frame and the host).
		internal static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject)
				((GameObject)obj).DestroyNow();
			else if (obj is Component)
				((Component)obj).DestroyNow();
			else if ((object)obj != null)
				obj._destroyed = true;
		}

		/// Kept when a scene loads (the whole tree of a GameObject or of a component's object).
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject._dontDestroy = true;
		}

		/// The first component of that type on an active object.
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>()
		{
			return (T)(object)FindObjectOfType(typeof(T));
		}

		/// The components of that type (a class or an interface) on active objects.
		static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host._objects)
				if (go.activeInHierarchy)
					foreach (Component c in go._components)
						if (type.IsInstanceOfType(c))
							found.Add(c);
			return found.ToArray();
		}

		public static T[] FindObjectsOfType<T>()
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)(object)o);
		}

		/// A GameObject (or a component's whole object) is cloned with its children and components;
		/// references that point inside the cloned tree are pointed at the clones. Other objects
		/// (materials, assets) are copied.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject ?? (original is Component ? ((Component)(Object)original).gameObject : null);
			if (go == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return (T)copy;
			}
			Transform t = go.transform;
			return Instantiate(original, t.localPosition, t.localRotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Instantiate(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(go, map);
			clone.name = go.name + "(Clone)";
			clone.transform.SetParent(parent, false);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			// The clone was built inactive; now it takes the original's state and wakes up.
			clone._activeSelf = go._activeSelf;
			clone.Refresh();
			return (T)map[original];
		}

		/// Builds the tree inactive (no messages yet), filling map original -> clone.
		static GameObject CloneTree(GameObject go, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(go.name);
			clone._activeSelf = false;
			clone.tag = go.tag;
			clone.layer = go.layer;
			map[go] = clone;
			map[go.transform] = clone.transform;
			clone.transform.localScale = go.transform.localScale;
			foreach (Component c in go._components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy._go = clone;
				clone._components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in go.transform._children)
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone._activeSelf = child.gameObject._activeSelf;
				Transform ct = childClone.transform;
				ct.SetParent(clone.transform, false);
				ct.localPosition = child.localPosition;
				ct.localRotation = child.localRotation;
			}
			return clone;
		}

		/// Copies the fields the engine would keep: for the stand-in's own types all of them, for the
		/// game's types the public ones of serializable types.
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth = 0)
		{
			if (type == typeof(MonoBehaviour) || type == typeof(Behaviour))
				((Behaviour)to)._enabled = ((Behaviour)from)._enabled;
			// The base classes' own state (object, enabled flag, messages called) is not copied.
			if (type == null || type == typeof(object) || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
				return;
			bool own = type.Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!own && (f.IsInitOnly || !f.IsPublic || !Serialized(f.FieldType)))
					continue;
				f.SetValue(to, CloneValue(f.GetValue(from), map, own, depth));
			}
			CopyFields(from, to, type.BaseType, map, depth);
		}

		static bool Serialized(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serialized(t.GetGenericArguments()[0]);
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		/// Objects inside the cloned tree map to their clones; arrays, lists and plain serializable
		/// classes are copied deep; anything else is kept.
		static object CloneValue(object v, Dictionary<Object, Object> map, bool own, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate)
				return v;
			if (v is Object)
			{
				Object o;
				return map.TryGetValue((Object)v, out o) ? o : v;
			}
			if (depth > 8)
				return null;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(CloneValue(a.GetValue(i), map, own, depth + 1), i);
				return a;
			}
			if (v is IList)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in (IList)v)
					l.Add(CloneValue(item, map, own, depth + 1));
				return l;
			}
			if (!own && !Serialized(v.GetType()) || v.GetType().Namespace != null && v.GetType().Namespace.StartsWith("System"))
				return v;
			object copy = v.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(v.GetType(), true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
			CopyFields(v, copy, v.GetType(), map, depth + 1);
			return copy;
		}

		/// A copy of a non-GameObject object (for Instantiate).
		internal virtual Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}
}
