/*
 * Lifecycle of a castle spot: locked, then unlocked, then completed.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum SpotState
    {
        Locked,
        Unlocked,
        Completed
    }
}
