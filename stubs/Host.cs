// Stand-in for the engine's player loop and clock: Host (run by the example and the tests) steps
// frames with a fixed time step; Time tells the scripts where they are.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Host
	{
		/// Real seconds per frame; game time moves by this times Time.timeScale.
		public static float fixedStep = 1f / 30f;

		/// Exceptions thrown by the scripts' messages and coroutines (caught, as the engine does).
		public static List<Exception> errors = new List<Exception>();

		internal static List<GameObject> _objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo[]> _methods = new Dictionary<string, MethodInfo[]>();

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		/// Steps until that many real (unscaled) seconds have passed.
		public static void RunSeconds(float seconds)
		{
			float end = Time.unscaledTime + seconds - fixedStep * 0.5f;
			while (Time.unscaledTime < end)
				Step();
		}

		/// One frame: clock, input, Start, physics, Update, coroutines, LateUpdate, animation and
		/// audio, OnGUI, end of frame (coroutines, destroys, scene loads).
		public static void Step()
		{
			Time.unscaledDeltaTime = fixedStep;
			Time.unscaledTime += fixedStep;
			Time.deltaTime = fixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.NextFrame();
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour b in Scripts())
					if (!b._started && b._live)
					{
						b._started = any = true;
						object r = Call(b, "Start");
						if (r is System.Collections.IEnumerator)
							b.StartCoroutine((System.Collections.IEnumerator)r);
					}
			}
			Physics.Step();
			Send("Update");
			Coroutine.Step(false);
			Send("LateUpdate");
			foreach (GameObject go in _objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go._components.ToArray())
					{
						if (c is Animation && ((Animation)c)._live)
							((Animation)c).Advance();
						if (c is AudioSource)
							((AudioSource)c).Advance();
					}
			GUI.BeginPass();
			foreach (MonoBehaviour b in Scripts())
				if (b._started && b._live && Method(b.GetType(), "OnGUI") != null)
				{
					GUI.ResetState();
					Call(b, "OnGUI");
				}
			Coroutine.Step(true);
			foreach (KeyValuePair<Object, float> d in _destroyQueue.ToArray())
				if (d.Value <= Time.time)
				{
					_destroyQueue.Remove(d);
					Object.DestroyImmediate(d.Key);
				}
			SceneManager.EndOfFrame();
		}

		/// Destroys every object at once (OnDestroy runs) and starts the clock, input, listener
		/// volume, GUI record and PlayerPrefs anew; the scenes' registry stays.
		public static void Reset()
		{
			foreach (GameObject go in _objects.ToArray())
				if (go.transform.parent == null)
					go.DestroyNow();
			_objects.Clear();
			_destroyQueue.Clear();
			Coroutine._all.Clear();
			Resources._loaded.Clear();
			SceneManager.Reset();
			Physics._touching.Clear();
			Time.deltaTime = Time.time = Time.unscaledDeltaTime = Time.unscaledTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.Reset();
			AudioListener.volume = 1f;
			GUI.BeginPass();
			PlayerPrefs._values.Clear();
			errors.Clear();
		}

		/// The scripts on active objects, in the objects' order.
		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in _objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go._components)
						if (c is MonoBehaviour)
							all.Add((MonoBehaviour)c);
			return all;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Scripts())
				if (b._started && b._live)
					Call(b, message);
		}

		/// The script's methods of that name, its own or inherited, private ones included.
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			string key = type.AssemblyQualifiedName + ":" + name;
			if (_methods.TryGetValue(key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return _methods[key] = list.ToArray();
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo[] all = Methods(type, name);
			return all.Length > 0 ? all[0] : null;
		}

		/// Calls the method of that name on the target, with the argument if it takes one; an
		/// exception is recorded in errors and the frame goes on. Returns what the method returned.
		internal static object Call(Object target, string name, object arg = null)
		{
			MethodInfo[] all = Methods(target.GetType(), name);
			MethodInfo m = Array.Find(all, o => o.GetParameters().Length == (arg == null ? 0 : 1)) ?? (all.Length > 0 ? all[0] : null);
			if (m == null)
				return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
		}
	}
}
