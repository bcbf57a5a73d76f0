/*
 * Names the screens or flows that can show an advertisement.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum AdPlacement
    {
        ResultScreen,
        Shop,
        EnergyRefill,
    }
}
