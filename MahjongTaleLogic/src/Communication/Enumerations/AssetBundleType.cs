/*
 * Categories of asset bundle, one for each kind of cosmetic or UI content, such as tile art,
 * backgrounds and emoticons.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum AssetBundleType
    {
        TileSymbol,

        TileBackground,

        AvatarFrames,

        GameBackground,

        GachaCreature,

        GameUI,

        BoardBackground,

        Emoticon,

        MissionTypes,
    }
}
