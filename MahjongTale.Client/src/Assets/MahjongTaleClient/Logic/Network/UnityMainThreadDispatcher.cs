using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityScripts.Logic {
    // Runs on the main thread, in the frame loop, the actions queued from any thread (the Pelsara connector raises its
    // events on its socket threads). One instance has to be in the scene; it stays across scene loads.
    public class UnityMainThreadDispatcher : MonoBehaviour {
        /// <summary>
        /// Static, so Enqueue works before any instance exists; the queue itself is the lock.
        /// </summary>
        private static readonly Queue<Action> _actions = new Queue<Action>();

        public static void Enqueue(Action action) {
            lock (_actions) {
                _actions.Enqueue(action);
            }
        }

        private void Awake() {
            DontDestroyOnLoad(gameObject);
        }

        // Actions queued while these run wait for the next frame.
        private void Update() {
            int count;
            lock (_actions) {
                count = _actions.Count;
            }

            for (var i = 0; i < count; i++) {
                Action action;
                lock (_actions) {
                    // The lock covers only the dequeue, so action() runs unlocked and may call
                    // Enqueue.
                    action = _actions.Dequeue();
                }

                // An action that throws ends this frame's loop; the rest stay queued for the next
                // frame.
                action();
            }
        }
    }
}
