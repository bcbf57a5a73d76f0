/*
 * Enum of window event types; none is set to -1, so show, buy and close take 0, 1 and 2.
 */
namespace Mahjong.Shared
{
    public enum EventWindowType
    {
        none = -1,
        show,
        buy,
        close
    }
}
