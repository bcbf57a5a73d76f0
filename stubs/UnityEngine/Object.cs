// Plain stand-in for the Unity engine's UnityEngine.Object (not the engine rebuilt; no rendering): the name, the
// "destroyed objects equal null" checks, Destroy, FindObjectOfType(s) and Instantiate.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		internal string _name;

		// The object's name (a component shares its GameObject's); GameObject.Find and Transform.Find look names up.
		public string name
		{
			get { var component = this as Component; return (object)component != null ? component._gameObject._name : _name; }
			set { var component = this as Component; if ((object)component != null) component._gameObject._name = value; else _name = value; }
		}

		internal static bool IsNull(Object obj)
		{
			return (object)(object)obj == null || obj._destroyed;
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Destruction is deferred as in Unity: the object goes (OnDisable, then OnDestroy) at the end of the current
		// FrameLoop.Step, or, when called between frames, at the start of the next one.
		public static void Destroy(Object obj)
		{
			FrameLoop.QueueDestroy(obj);
		}

		// Scenes are never unloaded here (SceneManager.LoadScene only records the name), so there is nothing to keep.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			var found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// Components of active GameObjects in the scene (prefabs are not in the scene), in creation order.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var go in FrameLoop.Objects)
			{
				if (!go.activeInHierarchy || !go.IsInScene) continue;
				foreach (var component in go._components)
				{
					var match = component as T;
					if ((object)match != null) found.Add(match);
				}
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Cloner.Instantiate(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return Cloner.Instantiate(original, parent);
		}
	}
}
