/*
 * Enum of the three shop tabs: Chests, HardCurrency and PowerUpPacks.
 */
namespace MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow
{
    public enum ShopTab
    {
        Chests,
        HardCurrency,
        PowerUpPacks
    }
}
