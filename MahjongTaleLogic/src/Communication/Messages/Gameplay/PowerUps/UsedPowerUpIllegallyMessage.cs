/*
 * Server message naming one power-up type under the illegal_power_up_usage route.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/illegal_power_up_usage/1"), ServerMessage]
    public struct UsedPowerUpIllegallyMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
    }
}
