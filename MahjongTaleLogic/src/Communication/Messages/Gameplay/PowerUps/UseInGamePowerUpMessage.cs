/*
 * Server message reporting the outcome for one power-up type. IsSuccess stays false unless it is
 * set.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/use_in_game_power_up/1"), ServerMessage]
    public struct UseInGamePowerUpMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
        public bool IsSuccess { get; set; }
    }
}
