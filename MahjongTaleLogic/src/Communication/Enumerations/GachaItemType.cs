/*
 * Item kinds a gacha draw can yield, with explicit numeric values.
 */
using System;

namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum GachaItemType
    {
        [Obsolete]
        Resource = -1, // Deprecated, instead there are types for every currency

        /// <summary>
        /// Values are pinned explicitly, so reordering members keeps serialized numbers stable.
        /// </summary>
        TileBackground = 0,
        TileSymbol = 1,
        AvatarFrame = 2,
        GameBackground = 3,
        Emoticon = 4,
        GachaCreatures = 5,
        EnergyPoints = 6,
        SoftCurrency = 7,
        HardCurrency = 8,
    }
}
