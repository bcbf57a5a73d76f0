/*
 * Client message carrying only the power-up type to buy in game, so each request names a single
 * type.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/buy_in_game_power_up/1"), ClientMessage]
    public struct BuyInGamePowerUpMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
    }
}
