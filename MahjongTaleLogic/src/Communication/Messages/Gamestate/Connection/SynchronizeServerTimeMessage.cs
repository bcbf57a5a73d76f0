/*
 * Server message carrying the server time as a single long tick count.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/synchronize_time/1"), ServerMessage]
    public struct SynchronizeServerTimeMessage : IPelsaraMessage
    {
        public long ServerTimeTicks { get; set; }
    }
}
