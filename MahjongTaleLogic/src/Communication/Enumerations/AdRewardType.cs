/*
 * Lists the kinds of reward an advertisement can grant.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum AdRewardType
    {
        GoldCoins,
        Heart,
        Chest
    }
}
