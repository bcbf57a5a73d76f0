/*
 * Display resolution classes a device reports, either SD or HD.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum DeviceDisplayResolutionType
    {
        SD,
        HD
    }
}
