// Plain stand-in for the Unity engine's GameObject (not the engine rebuilt; no rendering): a node of the Transform
// hierarchy holding components, with its active state, component look-ups and Find by name or path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _prefab;

		public GameObject(string name)
		{
			_name = name;
			Attach(new Transform());
			FrameLoop.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public int layer { get; set; }

		public Transform transform { get { return (Transform)_components[0]; } }

		public bool activeInHierarchy
		{
			get { return !_destroyed && _activeSelf && ((object)transform._parent == null || transform._parent._gameObject.activeInHierarchy); }
		}

		// false for a prefab (see FrameLoop.MarkAsPrefab) and everything under it
		internal bool IsInScene
		{
			get
			{
				for (var t = transform; (object)t != null; t = t._parent) if (t._gameObject._prefab) return false;
				return true;
			}
		}

		// receives messages, runs coroutines and Update
		internal bool IsLive { get { return activeInHierarchy && IsInScene; } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			FrameLoop.Refresh(this);
		}

		// Adds the components named by [RequireComponent] first; a MonoBehaviour on an active object gets Awake and
		// OnEnable before this returns. AddComponent<RectTransform>() turns the Transform into a RectTransform.
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return type == typeof(RectTransform) ? MakeRectTransform() : transform;
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if ((object)_components.Find(required._type.IsInstanceOfType) == null) AddComponent(required._type);
			}
			var component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			var behaviour = component as MonoBehaviour;
			if ((object)behaviour != null) FrameLoop.RefreshBehaviour(behaviour);
			return component;
		}

		internal void Attach(Component component)
		{
			component._gameObject = this;
			_components.Add(component);
		}

		internal RectTransform MakeRectTransform()
		{
			var old = transform;
			var rect = old as RectTransform;
			if ((object)rect != null) return rect;
			rect = new RectTransform { _gameObject = this, _localPosition = old._localPosition, _localRotation = old._localRotation, _localScale = old._localScale, _parent = old._parent };
			if ((object)old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = rect;
			foreach (var child in old._children)
			{
				child._parent = rect;
				rect._children.Add(child);
			}
			_components[0] = rect;
			old._destroyed = true;
			return rect;
		}

		public T GetComponent<T>()
		{
			foreach (var component in _components) if (component is T) return (T)(object)component;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			var found = new List<T>();
			Collect(found, false, true);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		// this object and its descendants, depth first; without includeInactive only those active in the hierarchy
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(found, includeInactive, false);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var component in _components)
			{
				if (!(component is T)) continue;
				found.Add((T)(object)component);
				if (firstOnly) return;
			}
			foreach (var child in transform._children)
			{
				child._gameObject.Collect(found, includeInactive, firstOnly);
				if (firstOnly && found.Count > 0) return;
			}
		}

		// An active object in the scene by name, or by path "a/b/c" (its last names); "/a/b" starts at a root object.
		public static GameObject Find(string name)
		{
			var names = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (names.Length == 0) return null;
			foreach (var go in FrameLoop.Objects)
			{
				if (go._name != names[names.Length - 1] || !go.activeInHierarchy || !go.IsInScene) continue;
				var t = go.transform._parent;
				var i = names.Length - 2;
				for (; i >= 0 && (object)t != null && t._gameObject._name == names[i]; i--) t = t._parent;
				if (i < 0 && ((object)t == null || !name.StartsWith("/"))) return go;
			}
			return null;
		}
	}
}
