// Stand-in for Fabric Crashlytics (Crashlytics.Log): no crash reporting service here, so its log lines go to the Unity log.
using UnityEngine;

namespace Fabric.Crashlytics {

	public static class Crashlytics {

		public static void Log(string message) {
			Debug.Log("[Crashlytics] " + message);
		}
	}
}
