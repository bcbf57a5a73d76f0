/*
 * The three client operating systems a client can report.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum ClientOperatingSystem
    {
        Windows,
        Android,
        iOS
    }
}
