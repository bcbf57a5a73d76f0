/*
 * Enum of game durations with explicit values, from Any as 0 to Long as 3.
 */
namespace Mahjong.Shared
{
    public enum GameDuration
    {
        Any = 0,
        Short = 1,
        Medium = 2,
        Long = 3
    }
}
