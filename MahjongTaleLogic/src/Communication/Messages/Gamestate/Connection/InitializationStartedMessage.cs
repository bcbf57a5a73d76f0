/*
 * Server message carrying a URL string for a versions JSON file and a new-player flag, under the
 * initialization_started route.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/initialization_started/1"), ServerMessage]
    public struct InitializationStartedMessage : IPelsaraMessage
    {
        public string VersionsJsonUrl { get; set; }
        public NewPlayerFlag NewPlayerFlag { get; set; }
    }
}
