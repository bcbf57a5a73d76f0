/*
 * Marks a player as old, new, or new only on this platform.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum NewPlayerFlag
    {
        OldPlayer,
        NewPlayer,
        NewPlayerOnPlatform
    }
}
