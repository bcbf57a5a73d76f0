/*
 * Shop settings: in-game recovery cost and amounts, payment URLs per affiliate, cash packs, energy
 * refill cost, resource packs, and prices for gachas, in-game power-ups and power-up packs.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class ShopConfiguration
    {
        public InGameRecoveryConfiguration InGameRecovery { get; set; }
        /// <summary>
        /// One URL string per affiliate type; an affiliate that is not in the map has no entry
        /// here.
        /// </summary>
        public Dictionary<Enumerations.Affiliate.AffiliateType, string> PaymentsUrls { get; set; }
        public List<CashPackConfiguration> CashPacks { get; set; }
        public int EnergyRefillCost { get; set; }
        public List<ResourcePackConfiguration> ResourcePacks { get; set; }
        public Dictionary<Enumerations.GachaType, int> GachaPrices { get; set; }
        public Dictionary<Enumerations.PowerUpType, int> InGamePowerUpsCosts { get; set; }
        public Dictionary<Enumerations.PowerUpsPackType, PowerUpsPackConfiguration> PowerUpsPacks { get; set; }
    }
    /// <summary>
    /// A struct, so an unset InGameRecovery is all zeros rather than null.
    /// </summary>
    public struct InGameRecoveryConfiguration
    {
        public int RecoveryCost { get; set; }
        public int RecoveryMoves { get; set; }
        public int RecoveryTime { get; set; }
    }
    /// <summary>
    /// Trades Price units of PriceType for ContentQuantity units of ContentType; both are
    /// ResourceType values, so a pack can exchange one currency for another.
    /// </summary>
    public class ResourcePackConfiguration
    {
        public int Id { get; set; }
        public Enumerations.ResourceType PriceType { get; set; }
        public int Price { get; set; }
        public Enumerations.ResourceType ContentType { get; set; }
        public int ContentQuantity { get; set; }
    }
}
