// Plain stand-in for the Unity engine's MonoBehaviour (not the engine rebuilt; no rendering): the script base class
// whose messages FrameLoop sends and which runs coroutines.
using System.Collections;

namespace UnityEngine
{
	// Messages, found by reflection on the script's own and base classes' public and non-public instance methods
	// without parameters: Awake and OnEnable when the script is added to an active object or its object becomes active
	// (Awake once, also when the script is disabled), OnDisable when it is disabled or its object deactivated, Start
	// once in the first FrameLoop.Step it is enabled in (a Start returning IEnumerator runs as a coroutine), Update
	// every Step after that, OnDestroy when destroyed (if it had its Awake). An exception in a message is logged.
	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _onEnabled, _started;

		// Runs the routine at once up to its first yield, then in each FrameLoop.Step. Yield values: null (next frame),
		// WaitForSeconds, WaitForSecondsRealtime, WaitUntil, WaitWhile, a nested IEnumerator (runs to its end first), a
		// Coroutine (waits for its end), a WWW (waits until done); anything else waits a frame. Coroutines stop when their
		// object is deactivated or the script destroyed; not when the script is disabled.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!_gameObject.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine(this, routine);
			FrameLoop.Coroutines.Add(coroutine);
			coroutine.Run();
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			FrameLoop.StopCoroutines(this, coroutine => coroutine._routine == routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			FrameLoop.StopCoroutines(this, coroutine => ReferenceEquals(coroutine, routine));
		}

		public void StopAllCoroutines()
		{
			FrameLoop.StopCoroutines(this, null);
		}
	}
}
