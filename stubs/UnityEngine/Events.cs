// Plain stand-in for the Unity engine's UnityEngine.Events (not the engine rebuilt; no rendering): UnityAction and a
// UnityEvent whose listeners run when it is invoked.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> _persistent = new List<UnityAction>();
		readonly List<UnityAction> _runtime = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_runtime.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			_runtime.RemoveAll(listener => listener.Equals(call));
		}

		// Host hook, standing in for a listener wired in the editor: kept by Instantiate, bound to the copied target.
		public void AddPersistentListener(UnityAction call)
		{
			_persistent.Add(call);
		}

		// Runs the persistent listeners, then the runtime ones (a click on a Button is onClick.Invoke()).
		public void Invoke()
		{
			foreach (var listener in _persistent.ToArray()) listener();
			foreach (var listener in _runtime.ToArray()) listener();
		}

		internal UnityEvent Clone(Dictionary<Object, Object> map)
		{
			var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
			foreach (var listener in _persistent)
			{
				var target = listener.Target as Object;
				Object mapped;
				copy._persistent.Add((object)target != null && map.TryGetValue(target, out mapped)
					? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, listener.Method)
					: listener);
			}
			return copy;
		}
	}
}
