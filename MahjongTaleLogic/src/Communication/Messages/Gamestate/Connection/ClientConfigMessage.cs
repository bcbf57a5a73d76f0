/*
 * Server message wrapping a single ClientConfig object, sent on the client_config route.
 */
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/client_config/1"), ServerMessage]
    public struct ClientConfigMessage : IPelsaraMessage
    {
        public ClientConfig ClientConfig { get; set; }
    }
}
