/*
 * Every power-up kind a player can own, from board actions like reshuffle and hint to weather
 * effects.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum PowerUpType
    {
        Reshuffle,
        ReverseMove,
        Hint,
        ClearBoard,
        Fire,
        Rain,
        Tornado,
        ShowInteractive,
        Bomb,
        Stain,
        AutoCollect
    }
}
