/*
 * Contract for popup content that exposes its window name and a settable flag for an unblocking
 * power-up.
 */
namespace MahjongTaleClient.SharedScripts.Components.Popups.Contents
{
    public interface IBlockedContent
    {
        bool UsedUnblockingPowerUp { get; set; }
        string WindowName { get; }
    }
}
