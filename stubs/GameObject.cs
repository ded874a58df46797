// Stand-in for the engine's GameObject: components, active state, tag and layer, finding objects,
// messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal bool _activeSelf = true, _dontDestroy, _asset;
		Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform._go = this;
			_components.Add(_transform);
			Host._objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// Active itself and all its parents (a prefab asset is never active in the scene).
		public bool activeInHierarchy
		{
			get { return _activeSelf && !_asset && !_destroyed && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			_activeSelf = value;
			Refresh();
		}

		/// After a change of active state or parent: Awake/OnEnable/OnDisable down the tree as the
		/// components' state changed; coroutines stop on an object that goes inactive.
		internal void Refresh()
		{
			bool active = activeInHierarchy;
			foreach (Component c in _components.ToArray())
				if (c is Behaviour)
					((Behaviour)c).Refresh(active);
			if (!active)
				Coroutine.StopAll(this, null);
			foreach (Transform child in _transform._children.ToArray())
				child.gameObject.Refresh();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// The component type by its class name, in any loaded assembly.
		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == className && typeof(Component).IsAssignableFrom(t))
						return AddComponent(t);
			return null;
		}

		/// Adds the components it requires first; on an active object Awake and OnEnable run now.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.requiredType) == null)
					AddComponent(r.requiredType);
			Component c = (Component)Activator.CreateInstance(type, true);
			c._go = this;
			_components.Add(c);
			if (c is Behaviour)
				((Behaviour)c).Refresh(activeInHierarchy);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in _components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		/// On this object or an active child, depth first.
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		/// On this object and its active children, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy)
				return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go._transform._children)
				Collect(child.gameObject, found);
		}

		/// On this object or one of its parents.
		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		/// Calls the method of that name on every script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour)
					Host.Call(c, methodName, value);
		}

		/// SendMessage on this object and all its active children.
		public void BroadcastMessage(string methodName, object parameter = null)
		{
			if (!activeInHierarchy)
				return;
			SendMessage(methodName, parameter);
			foreach (Transform child in _transform._children.ToArray())
				child.gameObject.BroadcastMessage(methodName, parameter);
		}

		/// An active object by name.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host._objects)
				if (go.activeInHierarchy && go.name == name)
					return go;
			return null;
		}

		/// The first active object with that tag.
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host._objects)
				if (go.activeInHierarchy && go.tag == tag)
					return go;
			return null;
		}

		/// Children first, then this object's components (OnDisable, OnDestroy), then it leaves its
		/// parent and the scene.
		internal void DestroyNow()
		{
			if (_destroyed)
				return;
			foreach (Transform child in _transform._children.ToArray())
				child.gameObject.DestroyNow();
			for (int i = _components.Count - 1; i >= 0; i--)
				if (!(_components[i] is Transform))
					_components[i].DestroyNow();
			_transform.SetParent(null, true);
			_destroyed = true;
			_transform._destroyed = true;
			Host._objects.Remove(this);
		}
	}
}
