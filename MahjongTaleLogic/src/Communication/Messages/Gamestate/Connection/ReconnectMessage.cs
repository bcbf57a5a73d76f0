/*
 * A client message without fields, told apart only by its Pelsara id.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/reconnect/1"), ClientMessage]
    public struct ReconnectMessage : IPelsaraMessage
    {
    }
}
