/*
 * Offer of one collectible item type with an id and a price in a chosen resource currency.
 */
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleLogic.Communication.Models.Shop
{
    public class SpecialOffer
    {
        public int Id { get; set; }
        public int Price { get; set; }
        public ResourceType CurrencyType { get; set; }
        public GachaItemType Type { get; set; }
    }
}
