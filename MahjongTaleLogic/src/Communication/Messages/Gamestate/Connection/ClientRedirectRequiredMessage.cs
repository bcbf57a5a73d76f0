/*
 * An empty server message; only its Pelsara message id tells it apart.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/client_redirect_required/1"), ServerMessage]
    public struct ClientRedirectRequiredMessage : IPelsaraMessage
    {
    }
}
