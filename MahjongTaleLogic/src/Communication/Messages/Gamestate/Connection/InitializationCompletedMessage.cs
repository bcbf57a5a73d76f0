using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    /// <summary>
    /// Server message with no fields; its id is its whole content.
    /// </summary>
    [PelsaraMessage("connection/initialization_completed/1"), ServerMessage]
    public struct InitializationCompletedMessage : IPelsaraMessage
    {
    }
}
