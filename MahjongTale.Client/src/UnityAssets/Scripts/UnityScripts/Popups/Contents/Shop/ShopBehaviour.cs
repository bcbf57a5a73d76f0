/*
 * Controls the shop window opened for a scene entity. Initialize marks the entity as a shop, hides
 * lobby scenery and disables any requested tabs. It then logs a market_open analytics event and
 * opens the starting tab after a short delay. OnDestroy brings the lobby objects back, and
 * IsShopOpen lets other code check whether a shop window entity exists.
 */
using DG.Tweening;
using JetBrains.Annotations;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using Entitas;
using MahjongTaleClient.SharedScripts.Components.Shop;
using Mahjong.Client;
using Mahjong.Shared;
using System.Linq;
using UnityEngine;
using UnityScripts.Extensions;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Shop
{
    public class ShopBehaviour : MonoBehaviour, IWindowController
    {
        private Entity _entity;

        [SerializeField]
        private ShopTab _initialTab;

        private CastleBehaviour _castleBehaviour;
        private LobbyCanvasBehaviour _lobbyCanvasBehaviour;

        public void Initialize(Entity entity)
        {
            // All tab contents start hidden so that only the tab selected later is shown.
            DisableContents();
            
            // In the lobby, the castle and lobby canvas are hidden while the shop is up; the found
            // references are kept so that OnDestroy can show them again.
            if (Pools.persistent.currentScene.name == "LobbyScene")
            {
                _castleBehaviour = FindObjectOfType<CastleBehaviour>();
                if (_castleBehaviour)
                {
                    _castleBehaviour.gameObject.SetActive(false);
                }

                _lobbyCanvasBehaviour = FindObjectOfType<LobbyCanvasBehaviour>();
                if (_lobbyCanvasBehaviour)
                {
                    _lobbyCanvasBehaviour.gameObject.SetActive(false);
                }
            }

            _entity = entity;
            // Flagging the entity as Shop is what, together with InGameWindow, makes it match
            // ShopWindowMatcher.
            _entity.IsShop(true);
            if (entity.hasInitialShopTab)
            {
                // A tab set on the entity overrides the one chosen in the inspector.
                _initialTab = entity.initialShopTab.Tab;
            }

            if (entity.hasShopTabsToDisable)
            {
                var tabsFromPrefab = GetComponentsInChildren<ShopTabBehaviour>();
                foreach (var tab in tabsFromPrefab)
                {
                    if (entity.shopTabsToDisable.Tabs.Contains(tab.TabType))
                    {
                        tab.gameObject.SetActive(false);
                    }
                }
            }
            
            SendAnalyticalEvent();
            
            // Tab selection waits 0.1 s instead of running inside Initialize.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                SwitchToTab(_initialTab);
            });
            
        }

        private void DisableContents()
        {
            var tabs = GetComponentsInChildren<ShopTabBehaviour>();
            foreach (var tab in tabs)
            {
                tab._tabContent.SetActive(false);
            }
        }

        /// <summary>
        /// Selects the first active child tab of the given type. First throws when no such tab
        /// exists, and that includes a tab deactivated in Initialize.
        /// </summary>
        public void SwitchToTab(ShopTab tab)
        {
            var shopTabBehaviour = GetComponentsInChildren<ShopTabBehaviour>()
                .First(t => t.TabType == tab);

            shopTabBehaviour.Select();
        }

        [UsedImplicitly]
        public void CloseWindow()
        {
            Pools.scene.SafeDestroyEntity(_entity);
        }
        
        private void OnDestroy()
        {
            if (Pools.persistent.currentScene.name == "LobbyScene")
            {
                if (_castleBehaviour)
                {
                    _castleBehaviour.gameObject.SetActive(true);
                }

                if (_lobbyCanvasBehaviour)
                {
                    _lobbyCanvasBehaviour.gameObject.SetActive(true);
                }
            }
        }
        
        public void OnHide()
        {            
        }

        public void OnRestore()
        {            
        }

        public static IAllOfMatcher ShopWindowMatcher = Matcher.AllOf(SceneMatcher.InGameWindow, SceneMatcher.Shop);

        /// <summary>
        /// True while any scene entity has both the InGameWindow and Shop components.
        /// </summary>
        public static bool IsShopOpen()
        {
            return !Pools.scene.IsGroupEmpty(ShopWindowMatcher);
        }
        
        /// <summary>
        /// Reports the starting tab and, when an inventory entity exists, the player's coins and
        /// energy; both resources must be present in the resource map.
        /// </summary>
        public void SendAnalyticalEvent()
        {
            var analyticsParameters = new AnalyticsParameters
            {
                {"Tab", _initialTab}
            };

            var inventory = ClientInventoryUtility.GetSingleInventoryEntity();
            if (inventory != null)
            {
                var resources = inventory.resources.values;
                analyticsParameters.Add("Coins", resources[MahjongTaleLogic.Communication.Enumerations.ResourceType.HardCurrency]);
                analyticsParameters.Add("Energy", resources[MahjongTaleLogic.Communication.Enumerations.ResourceType.EnergyPoints]);
            }

            var entity = Pools.persistent.CreateEntity();
            entity.AddAnalyticsEvent(EventName.market_open, EventCategory.shop, analyticsParameters);
        }
    }
}
