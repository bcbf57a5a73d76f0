/*
 * Gacha contents and collectible items: base gacha specifications per type, version-range
 * overrides of them, item lists per item type with price and default unlock flag, and default
 * background ids.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class CollectionsConfiguration
    {
        public Dictionary<GachaType, GachaContentSpecification> GachaContentSpecifications { get; set; }
        /// <summary>
        /// VersionRange does not override Equals or GetHashCode, so a key only matches the same
        /// instance; a newly built range with equal bounds is a different key.
        /// </summary>
        public Dictionary<VersionRange, Dictionary<GachaType, GachaContentSpecification>> OverridenGachaContentSpecifications { get; set; }
        public Dictionary<GachaItemType, List<CollectionItemSpecification>> Collections { get; set; }
        public List<int> DefaultGameBackgroundIds { get; set; }
    }
    public class CollectionItemSpecification
    {
        /// <summary>
        /// When true, the item is meant to be available without buying it for HardCurrencyPrice.
        /// </summary>
        public bool UnlockedByDefault { get; set; }
        public int HardCurrencyPrice { get; set; }
        public int ItemId { get; set; }
    }
    public class GachaContentSpecification
    {
        public DrawablePowerUpsPack PowerUps { get; set; }
        /// <summary>
        /// Gold reward bounds as an IntegerRange.
        /// </summary>
        public IntegerRange HardCurrencyRewardRange { get; set; }
        public int Hearts { get; set; }
    }
    public class DrawablePowerUpsPack
    {
        public int Amount { get; set; }
        public Dictionary<PowerUpType, int> PowersProbability { get; set; }
    }
    public class IntegerRange
    {
        public int RangeStart { get; set; }
        public int RangeEnd { get; set; }
    }
    public class VersionRange
    {
        /// <summary>
        /// Both bounds are System.Version values, which compare by major, minor, build and
        /// revision.
        /// </summary>
        public System.Version RangeStart { get; set; }
        public System.Version RangeEnd { get; set; }
    }
}
