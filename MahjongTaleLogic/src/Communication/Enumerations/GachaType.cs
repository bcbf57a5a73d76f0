/*
 * Gacha variants with fixed numeric values from zero to four.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum GachaType
    {
        Advertisement = 0,
        Normal = 1,
        Super = 2,
        Welcome = 3,
        FloorReward = 4
    }
}
