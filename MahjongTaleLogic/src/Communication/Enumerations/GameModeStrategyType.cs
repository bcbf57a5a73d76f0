/*
 * Ways a game mode can be set up, whether limited by moves or time, collection-based, or blocked.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum GameModeStrategyType
    {
        LimitedMoves,
        LimitedTimeSingleplayer,
        CollectAllTiles,
        CollectTilesWithSymbol,
        LimitedTimeMultiplayer,
        Blocked
    }
}
