// Stand-in for the engine's Component, Behaviour and MonoBehaviour: the object they sit on, the
// enabled state with its messages, coroutines, and the old shortcut properties.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _go;

		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go.transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }

		public Animation animation { get { return _go.GetComponent<Animation>(); } }
		public AudioSource audio { get { return _go.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return _go.GetComponent<Rigidbody>(); } }

		public bool CompareTag(string tag) { return _go.CompareTag(tag); }
		public T GetComponent<T>() { return _go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return _go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { _go.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object parameter = null) { _go.BroadcastMessage(methodName, parameter); }

		/// OnDisable and OnDestroy for a script that had them due, then it leaves its object.
		internal void DestroyNow()
		{
			if (_destroyed || this is Transform)
				return;
			Behaviour b = this as Behaviour;
			if (b != null)
			{
				if (b._live)
				{
					b._live = false;
					Host.Call(this, "OnDisable");
				}
				if (b._awoken)
					Host.Call(this, "OnDestroy");
				Coroutine.StopAll(null, b as MonoBehaviour);
			}
			_go._components.Remove(this);
			_destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true, _awoken, _live, _started;

		/// Turning it on or off on an active object sends OnEnable or OnDisable.
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				Refresh(_go.activeInHierarchy);
			}
		}

		/// Awake the first time its object is active, OnEnable/OnDisable when it starts or stops
		/// being enabled on an active object.
		internal void Refresh(bool active)
		{
			if (active && !_awoken)
			{
				_awoken = true;
				Host.Call(this, "Awake");
			}
			bool live = active && _enabled && !_destroyed;
			if (live != _live)
			{
				_live = live;
				Host.Call(this, live ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// Runs the routine now up to its first yield, then once a frame as its yields ask.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(this, routine, null);
		}

		/// By the name of a method of this script returning IEnumerator (taking value if given).
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			IEnumerator routine = Host.Call(this, methodName, value) as IEnumerator;
			return routine == null ? null : Coroutine.Start(this, routine, methodName);
		}

		/// Stops only the coroutines of this script that were started by that name.
		public void StopCoroutine(string methodName)
		{
			Coroutine.Stop(this, c => c._methodName == methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutine.Stop(this, c => c._routine == routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			Coroutine.Stop(this, c => c == routine);
		}

		public void StopAllCoroutines()
		{
			Coroutine.StopAll(null, this);
		}
	}
}
