/*
 * Tells whether a gacha item type is one of the three resource types: soft currency, hard currency
 * or energy points.
 */
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class GachaItemTypeExtensions
    {
        public static bool IsResourceItemType(this GachaItemType itemType)
        {
            return itemType == GachaItemType.SoftCurrency ||
                   itemType == GachaItemType.HardCurrency ||
                   itemType == GachaItemType.EnergyPoints;
        }
    }
}
