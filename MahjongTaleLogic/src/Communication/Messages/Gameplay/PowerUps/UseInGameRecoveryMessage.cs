/*
 * Server message carrying only a success flag for an in-game recovery.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/use_in_game_recovery/1"), ServerMessage]
    public struct UseInGameRecoveryMessage : IPelsaraMessage
    {
        public bool IsSuccess { get; set; }
    }
}
