using System.Collections.Generic;
using System.Linq;
using Eppy;
using Entitas;
using Mahjong.Client;
using MahjongTaleClient.SharedScripts.Components.Network;
using UnityScripts.Popups.Contents;

namespace UnityScripts.Logic.Network {
    // The windows that tell the player about the connection: the connecting window, an in-game window over the
    // others while the client connects again, and the network-error windows, built error windows that carry the
    // NetworkError component (the disconnected window is one; the auth-failed window is another).
    public static class ConnectionUtility {
        public const string DISCONNECTED_TEXT_KEY = "IDS_DISCONNECTED";

        /// <summary>
        /// The one connecting window, or null when none is open. Opening again is skipped while it
        /// is open, and closing and enabling reach this same entity.
        /// </summary>
        private static Entity _connectingWindowEntity;

        public static void OpenConnectingWindow() {
            if (IsConnectingWindowOpen()) return;
            _connectingWindowEntity = Pools.scene.CreateEntity()
                .AddInGameWindow(PrefabsUtility.GetPrefabs().ConnectingWindow);
        }

        public static void CloseConnectingWindow() {
            if (IsConnectingWindowOpen()) Pools.scene.SafeDestroyEntity(_connectingWindowEntity);
            // Cleared even when the entity is already gone, so a stale entity is never reused.
            _connectingWindowEntity = null;
        }

        // The connection closed while the connecting window is open: the player may connect again from it.
        public static void EnableReconnectButton() {
            // The View component may not be there yet after the window entity is created; until it
            // is, this does nothing.
            if (IsConnectingWindowOpen() && _connectingWindowEntity.HasComponent(SceneComponentIds.View)) {
                _connectingWindowEntity.view.gameObject.GetComponent<ConnectingWindowBehaviour>().EnableReconnectButton();
            }
        }

        public static void OpenDisconnectedWindow() {
            var additionalComponents = new List<Tuple<int, IComponent>> {
                new Tuple<int, IComponent>(SceneComponentIds.NetworkError, new NetworkErrorComponent())
            };

            Pools.scene.CreateEntity()
                .IsWindowCreating(true)
                .AddTranslationKey(DISCONNECTED_TEXT_KEY)
                .AddWindowType(WindowType.Error)
                .AddAdditionalComponents(additionalComponents);
        }

        // The windows already built, and the ones still waiting for the window builder.
        public static void CloseNetworkErrorWindow() {
            // Collected into a list first, so destroying entities does not change the groups being
            // read.
            var networkErrorWindows = Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.NetworkError))
                .Concat(Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.AdditionalComponents))
                    .Where(HoldsNetworkError))
                .ToList();
            foreach (var entity in networkErrorWindows) {
                Pools.scene.SafeDestroyEntity(entity);
            }
        }

        private static bool HoldsNetworkError(Entity entity) {
            var additionalComponents = entity.additionalComponents;
            return additionalComponents.components.Any(c => c.Item1 == SceneComponentIds.NetworkError);
        }

        private static bool IsConnectingWindowOpen() {
            // A window destroyed elsewhere, or one that lost InGameWindow, counts as closed.
            return _connectingWindowEntity != null && Pools.scene.HasEntity(_connectingWindowEntity)
                && _connectingWindowEntity.HasComponent(SceneComponentIds.InGameWindow);
        }
    }
}
