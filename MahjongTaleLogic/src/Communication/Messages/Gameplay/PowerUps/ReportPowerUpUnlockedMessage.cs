/*
 * Client message reporting that one power-up type was unlocked; the type is its only field.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/report_power_up_unlocked/1"), ClientMessage]
    public struct ReportPowerUpUnlockedMessage : IPelsaraMessage
    {
        public PowerUpType Type { get; set; }
    }
}
