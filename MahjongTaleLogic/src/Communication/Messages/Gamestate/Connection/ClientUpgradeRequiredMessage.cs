/*
 * A server message with no fields, known only by its Pelsara id.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/client_upgrade_required/1"), ServerMessage]
    public struct ClientUpgradeRequiredMessage : IPelsaraMessage
    {
    }
}
