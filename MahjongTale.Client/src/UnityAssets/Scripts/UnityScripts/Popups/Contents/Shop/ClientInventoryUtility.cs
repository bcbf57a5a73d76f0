/*
 * Entity helpers for inventory and shop flows: they find the single Resources entity, create a
 * CurrentTileBackground entity, and open the out-of-hard-currency window with the required price
 * attached.
 */
using Entitas;
using MahjongTaleClient.SharedScripts.Components.Popups.Contents;
using Mahjong.Shared;

namespace Mahjong.Client
{
    public static class ClientInventoryUtility
    {
        /// <summary>
        /// Null when no entity has Resources.
        /// </summary>
        public static Entity GetSingleInventoryEntity()
        {
            return Pools.persistent.GetGroup(PersistentMatcher.Resources).GetSingleEntity();
        }

        public static void InitializeCurrentTileBackground()
        {
            // Each call adds another entity, and nothing checks whether one already exists.
            Pools.persistent.CreateEntity()
                .AddComponent(PersistentComponentIds.CurrentTileBackground, new CurrentTileBackgroundComponent());
        }

        public static void OfferHardCurrencyPurchase(int price)
        {
            Pools.scene.CreateEntity()
                .AddInGameWindow(PrefabsUtility.GetPrefabs().InGameWindows.OutOfHardCurrencyWindow)
                .AddComponent(SceneComponentIds.RequiredHardCurrencyToMakePurchase,
                    new RequiredHardCurrencyToMakePurchaseComponent { ItemPrice = price });
        }
    }
}
