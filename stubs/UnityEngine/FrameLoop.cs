// Plain stand-in for the Unity engine's player loop and Time (not the engine rebuilt; no rendering): the host calls
// FrameLoop.Step once a frame; MonoBehaviour messages, coroutines and deferred destruction happen here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		static readonly List<Object> ToDestroy = new List<Object>();
		static readonly string[] MessageNames = { "Awake", "OnEnable", "OnDisable", "Start", "Update", "OnDestroy" };
		const int Awake = 0, OnEnable = 1, OnDisable = 2, Start = 3, Update = 4, OnDestroy = 5;
		static readonly Dictionary<Type, MethodInfo[]> Messages = new Dictionary<Type, MethodInfo[]>();

		// Raised at the end of each Step, after the coroutines (the DOTween stand-in advances its tweens here).
		public static event Action Stepped;

		// One frame: objects destroyed between frames go; Time advances by deltaTime (no wall clock); Start for
		// behaviours enabled and not yet started; Update for the started ones; coroutines resume; Stepped is raised;
		// objects destroyed during the frame go (OnDisable, OnDestroy).
		public static void Step(float deltaTime)
		{
			DestroyQueued();
			Time.Advance(deltaTime);
			foreach (var behaviour in Behaviours())
			{
				if (!behaviour._onEnabled || behaviour._started) continue;
				behaviour._started = true;
				var routine = Send(behaviour, Start) as System.Collections.IEnumerator;
				if (routine != null && behaviour._gameObject.IsLive) behaviour.StartCoroutine(routine);
			}
			foreach (var behaviour in Behaviours())
			{
				if (behaviour._onEnabled && behaviour._started) Send(behaviour, Update);
			}
			foreach (var coroutine in Coroutines.ToArray()) coroutine.Resume();
			if (Stepped != null)
			{
				foreach (Action handler in Stepped.GetInvocationList())
				{
					try { handler(); }
					catch (Exception e) { Debug.LogError(e); }
				}
			}
			DestroyQueued();
		}

		// Host hook: ends the scene, everything in it and every prefab, as when the player quits.
		public static void DestroyAll()
		{
			foreach (var go in Objects.ToArray())
			{
				if ((object)go.transform._parent == null) QueueDestroy(go);
			}
			DestroyQueued();
			Coroutines.Clear();
		}

		// Host hook: takes root and its children out of the scene, as a prefab asset: they get no messages, no Update,
		// are not found by GameObject.Find or FindObjectOfType(s), and serve as originals for Instantiate (whose copies
		// are in the scene). Build prefabs by parenting children to the root before adding their scripts.
		public static void MarkAsPrefab(GameObject root)
		{
			root._prefab = true;
			Refresh(root);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var behaviours = new List<MonoBehaviour>();
			foreach (var go in Objects)
			{
				foreach (var component in go._components)
				{
					var behaviour = component as MonoBehaviour;
					if ((object)behaviour != null) behaviours.Add(behaviour);
				}
			}
			return behaviours;
		}

		static object Send(MonoBehaviour behaviour, int message)
		{
			MethodInfo[] methods;
			var type = behaviour.GetType();
			if (!Messages.TryGetValue(type, out methods))
			{
				methods = new MethodInfo[MessageNames.Length];
				for (var i = 0; i < methods.Length; i++)
				{
					for (var t = type; methods[i] == null && t != typeof(MonoBehaviour); t = t.BaseType)
					{
						methods[i] = t.GetMethod(MessageNames[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					}
				}
				Messages[type] = methods;
			}
			if (methods[message] == null || behaviour._destroyed) return null;
			try
			{
				return methods[message].Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// Brings the messages of go's and its descendants' scripts in line with their active state.
		internal static void Refresh(GameObject go)
		{
			foreach (var component in go._components.ToArray())
			{
				var behaviour = component as MonoBehaviour;
				if ((object)behaviour != null) RefreshBehaviour(behaviour);
			}
			foreach (var child in go.transform._children.ToArray()) Refresh(child._gameObject);
		}

		internal static void RefreshBehaviour(MonoBehaviour behaviour)
		{
			if (behaviour._destroyed) return;
			if (!behaviour._awoken && behaviour._gameObject.IsLive)
			{
				behaviour._awoken = true;
				Send(behaviour, Awake);
			}
			var live = behaviour._gameObject.IsLive;
			var on = live && behaviour.enabled && !behaviour._destroyed;
			if (on && !behaviour._onEnabled)
			{
				behaviour._onEnabled = true;
				Send(behaviour, OnEnable);
			}
			else if (!on && behaviour._onEnabled)
			{
				behaviour._onEnabled = false;
				Send(behaviour, OnDisable);
			}
			if (!live) StopCoroutines(behaviour, null);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (var coroutine in Coroutines.ToArray())
			{
				if (ReferenceEquals(coroutine._owner, owner) && (match == null || match(coroutine))) coroutine.Stop();
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj) && !ToDestroy.Contains(obj)) ToDestroy.Add(obj);
		}

		static void DestroyQueued()
		{
			while (ToDestroy.Count > 0)
			{
				var obj = ToDestroy[0];
				ToDestroy.RemoveAt(0);
				if (!obj._destroyed) DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			var go = obj as GameObject;
			var component = obj as Component;
			if ((object)go != null)
			{
				var behaviours = go.GetComponentsInChildren<MonoBehaviour>(true);
				foreach (var behaviour in behaviours) Disable(behaviour);
				foreach (var behaviour in behaviours) if (behaviour._awoken) Send(behaviour, OnDestroy);
				foreach (var t in go.GetComponentsInChildren<Transform>(true))
				{
					foreach (var c in t._gameObject._components) c._destroyed = true;
					t._gameObject._destroyed = true;
					Objects.Remove(t._gameObject);
				}
				go.transform.SetParentRaw(null);
			}
			else if (component is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + component.name + "'.");
			}
			else if ((object)component != null)
			{
				var behaviour = component as MonoBehaviour;
				if ((object)behaviour != null)
				{
					Disable(behaviour);
					if (behaviour._awoken) Send(behaviour, OnDestroy);
				}
				component._gameObject._components.Remove(component);
				component._destroyed = true;
			}
			else
			{
				obj._destroyed = true;
			}
		}

		static void Disable(MonoBehaviour behaviour)
		{
			if (behaviour._onEnabled)
			{
				behaviour._onEnabled = false;
				Send(behaviour, OnDisable);
			}
			StopCoroutines(behaviour, null);
		}
	}

	// Follows FrameLoop.Step's deltaTime (no wall clock, no time scale).
	public static class Time
	{
		internal static double _time, _realtime;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)_time; } }
		public static float realtimeSinceStartup { get { return (float)_realtime; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float delta)
		{
			frameCount++;
			deltaTime = unscaledDeltaTime = delta;
			_time += delta;
			_realtime += delta;
		}
	}
}
