/*
 * Popup shown when the player lacks hard currency for a purchase. Initialize reads the target
 * price from the creating entity and picks the cheapest hard-currency cash pack that covers the
 * shortfall, showing its coin amount and price. It re-evaluates on every update to the persistent
 * Resources group and on restore, and closes itself once the balance reaches the price. While open
 * it clears the persistent solo-game flag; OnDestroy puts back the saved value and unsubscribes.
 * The buy and more-offers buttons either request that pack or route to the shop's hard-currency
 * tab, and the show and buy actions each emit a coins_prompt analytics event.
 */
using System;
using System.Linq;
using DG.Tweening;
using Entitas;
using Fabric.Crashlytics;
using JetBrains.Annotations;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using MahjongTaleClient.UnityScripts.Popups.Contents.Shop;
using MahjongTaleLogic.Communication.Enumerations;
using SharedScripts.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScripts.Extensions;

namespace MahjongTaleClient.UnityScripts.Popups.Contents
{
    public class OutOfCoinsWindowBehaviour : MonoBehaviour, IWindowController
    {
        [SerializeField] private Text BestFitPriceField;
        [SerializeField] private Text CoinsAmountField;

        private string _windowName;
        /// <summary>
        /// Holds the solo-game flag as it was at Initialize, so OnDestroy can put it back after the
        /// window has forced it to false.
        /// </summary>
        private bool _wasInSoloGame;
        private int _targetPrice;
        /// <summary>
        /// Pack chosen by the latest EvaluateWindowContent. It is read by the buy button and by the
        /// analytics event.
        /// </summary>
        private MahjongTaleLogic.Communication.Models.GlobalConfig.CashPackConfiguration _suggestedCashPack;
        private Entity _entity;

        public void Initialize(Entity creatingEntity)
        {
            creatingEntity.IsOutOfCoinsWindow(true);
            _entity = creatingEntity;
            _targetPrice = creatingEntity.requiredHardCurrencyToMakePurchase.ItemPrice;
            Pools.persistent.GetGroup(PersistentMatcher.Resources).OnEntityUpdated += ResourcesUpdated;
            // Must run before SendAnalyticsEvent below, which reads the Package and Promo values
            // from _suggestedCashPack.
            EvaluateWindowContent();
            _wasInSoloGame = Pools.persistent.isSoloGame;
            Pools.persistent.isSoloGame = false;
            SendAnalyticsEvent(EventWindowType.show);
        }

        private void ResourcesUpdated(Group group, Entity entity, int index, IComponent previouscomponent, IComponent newcomponent)
        {
            EvaluateWindowContent();
        }

        [UsedImplicitly]
        public void MakePurchaseAttempt()
        {
            // Requests the pack picked by the last evaluation by creating an entity with its Id.
            // The purchase itself is handled elsewhere.
            Pools.persistent.CreateEntity().AddBuyCashPack(_suggestedCashPack.Id);
            SendAnalyticsEvent(EventWindowType.buy);
        }

        [UsedImplicitly]
        public void ShowMoreOffers()
        {
            if (!ShopBehaviour.IsShopOpen())
            {
                CloseWindow();
                var shopWindowEntity = Pools.scene.CreateEntity().AddInGameWindow(PrefabsUtility.GetPrefabs().InGameWindows.ShopWindow).AddInitialShopTab(ShopTab.HardCurrency);
                // Inside GameScene the shop opens with the Chests and PowerUpPacks tabs disabled,
                // so only currency offers stay reachable.
                if (SceneManager.GetActiveScene().name == "GameScene")
                {
                    shopWindowEntity.AddShopTabsToDisable(new[] {ShopTab.Chests, ShopTab.PowerUpPacks});
                }
            }
            else
            {
                // The ShopBehaviour reference is taken before the active window (this popup) is
                // closed. The tab switch is deferred by 0.1 s through DOTween.
                var shopBehaviour = Pools.scene.GetGroup(ShopBehaviour.ShopWindowMatcher).GetSingleEntity().view.gameObject.GetComponent<ShopBehaviour>();
                InGameWindowManagementSystem.CloseActiveWindow();
                DOVirtual.DelayedCall(0.1f, () => { shopBehaviour.SwitchToTab(ShopTab.HardCurrency); });
            }
        }

        private void EvaluateWindowContent()
        {
            // Shortfall in hard currency. For example, a price of 500 with a balance of 320 gives
            // 180. A result of zero or less means the player can now pay, so the popup closes.
            var requiredAmount = _targetPrice - InventoryUtility.GetResource(ResourceType.HardCurrency);
            if (requiredAmount <= 0)
            {
                InGameWindowManagementSystem.CloseActiveWindow();
                return;
            }

            var cashPacks = Pools.persistent.GetGroup(PersistentMatcher.CashPacks).GetSingleEntity().cashPacks.packs;
            if (cashPacks.Count == 0)
            {
                Crashlytics.Log("Missing cash packs configuration.");
                return;
            }

            // Keeps only packs that grant hard currency, ordered by Value (the money price) from
            // cheapest to dearest.
            var hardCurrencyPacksByPrice = (from cashPack in cashPacks
                let c = cashPack.Value
                where c.ItemInGame == ResourceType.HardCurrency
                orderby c.Value
                select c).ToList();
            // Cheapest pack whose Quantity plus BonusQuantity covers the shortfall, otherwise the
            // dearest pack. Example: packs giving 100, 300 and 700 coins in price order and a
            // shortfall of 180 give the 300 pack. A shortfall of 1000 falls back to the 700 pack.
            _suggestedCashPack = hardCurrencyPacksByPrice.FirstOrDefault(c => c.Quantity + c.BonusQuantity >= requiredAmount) ?? hardCurrencyPacksByPrice.Last();
            CoinsAmountField.text = (_suggestedCashPack.Quantity + _suggestedCashPack.BonusQuantity).ToString();
            // Price with two decimals, followed directly by the currency code with no space.
            BestFitPriceField.text = _suggestedCashPack.Value.ToString("0.00") + _suggestedCashPack.CurrencyCode;
        }

        private void OnDestroy()
        {
            Pools.persistent.isSoloGame = _wasInSoloGame;
            Pools.persistent.GetGroup(PersistentMatcher.Resources).OnEntityUpdated -= ResourcesUpdated;
        }

        private void SendAnalyticsEvent(EventWindowType action)
        {
            // Coins is read from the inventory entity at send time, so a buy event reports the
            // balance before the purchase is applied.
            var parameters = new AnalyticsParameters
            {
                {"Package", _suggestedCashPack.Item},
                {"Promo", CashPackUtility.GetBonusPercentage(_suggestedCashPack)}
            };
            var missionId = AnalyticsUtility.GetCurrentMissionId();
            parameters.Add("Mission_ID", missionId);
            var inventoryEntity = ClientInventoryUtility.GetSingleInventoryEntity();
            var coinsAmount = inventoryEntity.resources.values[ResourceType.HardCurrency];
            parameters.Add("Coins", coinsAmount);
            parameters.Add("Action", action);
            Pools.persistent.CreateEntity().AddAnalyticsEvent(EventName.coins_prompt, EventCategory.shop, parameters);
        }

        private void CloseWindow()
        {
            // Closing destroys the entity passed to Initialize rather than touching this
            // GameObject directly.
            Pools.scene.SafeDestroyEntity(_entity);
        }

        public void OnHide()
        {
        }

        public void OnRestore()
        {
            // Re-checks the balance after another window hid this one, so a purchase made
            // meanwhile can close it or change the suggested pack.
            EvaluateWindowContent();
        }
    }
}
