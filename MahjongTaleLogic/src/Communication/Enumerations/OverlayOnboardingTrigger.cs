/*
 * Gameplay situations that can trigger an onboarding overlay, covering collecting tiles, blocked
 * pairs, power-up use, weather tiles and limited moves.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum OverlayOnboardingTrigger
    {
        CollectingTiles,
        PairingBlockedTiles,
        UsingPowerUpFromButton,
        UsingPowerUpFromButtonWhenBlocked,
        UsingPowerUpFromButtonOnLastMove,
        UsingPowerUpFromTile,
        UsingWeatherFromTile,
        CollectingTilesOfDifferentSizes,
        LimitedMoves,
    }
}
