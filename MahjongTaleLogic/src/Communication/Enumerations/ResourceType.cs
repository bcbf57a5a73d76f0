/*
 * The three currency-like resources a player holds.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum ResourceType
    {
        SoftCurrency,
        HardCurrency,
        EnergyPoints
    }
}
