// Plain stand-in for the Unity engine's assets and rendering components (not the engine rebuilt; no rendering): art
// is a blank placeholder; these only hold the values the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class PhysicsMaterial2D : Object
	{
	}

	public class Material : Object
	{
		Color _color = Color.white;

		public Material(Material source)
		{
			if ((object)source != null) _color = source._color;
		}

		public Color color { get { return _color; } set { _color = value; } }
	}

	public class Camera : Behaviour
	{
		[SerializeField]
		float _orthographicSize = 5f;

		public float orthographicSize { get { return _orthographicSize; } set { _orthographicSize = value; } }
	}

	public class Canvas : Behaviour
	{
		[SerializeField]
		int _sortingOrder;

		public int sortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }
	}

	public class CanvasGroup : Behaviour
	{
	}

	// No animation runs; the parameters set are kept.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			_bools[name] = value;
		}

		// nothing animates here: a trigger is only recorded
		public void SetTrigger(string name)
		{
			_bools[name] = true;
		}
	}
}
