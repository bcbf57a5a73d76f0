/*
 * An empty client message whose Pelsara id is its only content.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps
{
    [PelsaraMessage("powerups/buy_in_game_recovery/1"), ClientMessage]
    public struct BuyInGameRecoveryMessage : IPelsaraMessage
    {
    }
}
