/*
 * Server message wrapping one CastleProgress object under the castle_progress route.
 */
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("progress/castle_progress/1"), ServerMessage]
    public struct UpdateCastleProgressMessage : IPelsaraMessage
    {
        public CastleProgress CastleProgress { get; set; }
    }
}
