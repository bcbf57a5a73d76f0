using System.Collections;
using UnityEngine;

namespace Mahjong.Client {
    public class CoroutineRunner : MonoBehaviour {
        // Nothing in the client restarts the game, so a coroutine that would survive a restart
        // (doNotStopAfterGameRestart) runs like any other one.
        public void StartCoroutineProxy(IEnumerator routine, bool doNotStopAfterGameRestart = false) {
            // Routines stop when this behaviour's GameObject is destroyed or deactivated.
            StartCoroutine(routine);
        }
    }
}
