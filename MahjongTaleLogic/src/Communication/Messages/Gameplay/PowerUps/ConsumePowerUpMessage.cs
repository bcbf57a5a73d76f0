/*
 * Client message naming a power-up type. Its route string says use_power_up, though the struct is
 * named Consume.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/use_power_up/1"), ClientMessage]
    public struct ConsumePowerUpMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
    }
}
