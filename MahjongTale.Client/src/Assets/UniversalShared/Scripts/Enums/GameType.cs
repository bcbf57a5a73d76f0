/*
 * Enum of game types; its only member, ClassicSolitaire, has the value 0.
 */
namespace Mahjong.Shared
{
    public enum GameType
    {
        ClassicSolitaire = 0
    }
}
