/*
 * Server message holding the shop setup: a payments URL, recovery settings, power-up costs, cash
 * and resource pack lists, an energy refill cost, gacha prices and power-up pack settings.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/open_shop_response/1"), ServerMessage]
    public struct ShopConfigurationMessage : IPelsaraMessage
    {
        public string PaymentsURL { get; set; }
        public InGameRecoveryConfiguration InGameRecovery { get; set; }
        /// <summary>
        /// Costs keyed by enum type allow at most one price per power-up or gacha type; a type
        /// absent from its dictionary has no listed price.
        /// </summary>
        public Dictionary<PowerUpType, int> InGamePowerUpsCosts { get; set; }
        public List<CashPackConfiguration> CashPacks { get; set; }
        public int EnergyRefillCost { get; set; }
        public List<ResourcePackConfiguration> ResourcePacks { get; set; }
        public Dictionary<GachaType, int> GachaPrices { get; set; }
        public Dictionary<PowerUpsPackType, PowerUpsPackConfiguration> PowerUpsPacks { get; set; }
    }
}
