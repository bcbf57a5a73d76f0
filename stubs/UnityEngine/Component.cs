// Plain stand-in for the Unity engine's Component, Behaviour, Transform and RectTransform (not the engine rebuilt; no
// rendering): the Transform hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return _gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return _gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool _enabled = true;

		// A MonoBehaviour gets OnEnable/OnDisable when this changes on a live object; its coroutines keep running.
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				var behaviour = this as MonoBehaviour;
				if ((object)behaviour != null) FrameLoop.RefreshBehaviour(behaviour);
			}
		}
	}

	public class Transform : Component
	{
		[SerializeField]
		internal Vector3 _localPosition;
		[SerializeField]
		internal Quaternion _localRotation = Quaternion.identity;
		[SerializeField]
		internal Vector3 _localScale = Vector3.one;
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Transform parent { get { return _parent; } }

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		public Vector3 position
		{
			get { return (object)_parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = (object)_parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		// rotation and the Euler-angle views are for the DOTween stand-in's rotation tweens
		public Quaternion rotation
		{
			get { return (object)_parent == null ? _localRotation : Quaternion.Multiply(_parent.rotation, _localRotation); }
			set { _localRotation = (object)_parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(_parent.rotation), value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

		internal Vector3 lossyScale { get { return (object)_parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

		internal Vector3 TransformPoint(Vector3 point)
		{
			var p = _localPosition + Quaternion.Rotate(_localRotation, Vector3.Scale(_localScale, point));
			return (object)_parent == null ? p : _parent.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			var p = (object)_parent == null ? point : _parent.InverseTransformPoint(point);
			return Vector3.Divide(Quaternion.Rotate(Quaternion.Inverse(_localRotation), p - _localPosition), _localScale);
		}

		// A direct child by name, or a path of names "a/b"; inactive children too.
		public Transform Find(string n)
		{
			var found = this;
			foreach (var childName in n.Split('/'))
			{
				found = found._children.Find(child => child._gameObject._name == childName);
				if ((object)found == null) return null;
			}
			return found;
		}

		// about the local axes, as Unity's default Space.Self
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			_localRotation = Quaternion.Multiply(_localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		// worldPositionStays keeps world position, rotation and (per axis) scale; otherwise the local values are kept
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			var worldRotation = rotation;
			SetParentRaw(parent);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				_localScale = (object)parent == null ? worldScale : Vector3.Divide(worldScale, parent.lossyScale);
			}
			FrameLoop.Refresh(_gameObject);
		}

		internal void SetParentRaw(Transform parent)
		{
			if ((object)_parent != null) _parent._children.Remove(this);
			_parent = parent;
			if ((object)parent != null) parent._children.Add(this);
		}
	}

	// Anchors are taken as centred: anchoredPosition is localPosition's x and y, rect's size is sizeDelta.
	public class RectTransform : Transform
	{
		[SerializeField]
		Vector2 _sizeDelta;

		public Vector2 anchoredPosition
		{
			get { return new Vector2(_localPosition.x, _localPosition.y); }
			set { _localPosition = new Vector3(value.x, value.y, _localPosition.z); }
		}

		public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }

		public Rect rect { get { return new Rect(_sizeDelta.x); } }
	}
}
