/*
 * An extension that calls an Action only when it is not null.
 */
using System;

namespace UnityScripts.Extensions {

    public static class ActionExtensions {

        public static void SafeInvoke(this Action action) {
            if (action != null) {
                action();
            }
        }
    }
}
