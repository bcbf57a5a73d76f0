/*
 * Reads resources for the UI from the persistent pool: amounts come from the dictionary on the
 * single Resources entity, and limits come from the InventoryUpdateMessage entities, newest first.
 */
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Server;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Shared
{
    // The player's resources: the amounts in the inventory entity (Resources), the limits as the server's last
    // inventory update that gave one said.
    public static class InventoryUtility
    {
        public static int GetResource(ResourceType type)
        {
            var inventoryEntity = ClientInventoryUtility.GetSingleInventoryEntity();
            int amount;
            // A missing inventory entity and a resource absent from its dictionary both read as 0.
            if (inventoryEntity == null || !inventoryEntity.resources.values.TryGetValue(type, out amount))
            {
                return 0;
            }

            return amount;
        }

        // int.MaxValue while no inventory update gave a limit for the resource.
        public static int GetMaxResourceLimit(ResourceType type)
        {
            // Messages are taken newest first by creationIndex, and those that set no limit for
            // this type are skipped, so an older one can still supply it: a newest message with
            // HardCurrencyLimit null and an older one with 500 give 500.
            var limits = Pools.persistent.GetEntities(Matcher.AllOf(PersistentComponentIds.InventoryUpdateMessage))
                .OrderByDescending(e => e.creationIndex)
                .Select(e => GetLimit(e.inventoryUpdateMessage.message, type))
                .Where(limit => limit.HasValue);
            return limits.FirstOrDefault() ?? int.MaxValue;
        }

        /// <summary>
        /// Only energy points, soft currency and hard currency have limits; any other type gives
        /// null, which ends as int.MaxValue.
        /// </summary>
        private static int? GetLimit(MahjongTaleLogic.Communication.Messages.Gamestate.Content.InventoryUpdateMessage message, ResourceType type)
        {
            switch (type)
            {
                case ResourceType.EnergyPoints:
                    return message.EnergyPointsLimit;
                case ResourceType.SoftCurrency:
                    return message.SoftCurrencyLimit;
                case ResourceType.HardCurrency:
                    return message.HardCurrencyLimit;
                default:
                    return null;
            }
        }
    }
}
