/*
 * Debug payload pairing a board definition with a mission configuration. It is bound to the
 * load_client_game route and marked as a server message.
 */
using MahjongTaleLogic.Communication.Models.Board;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.Debug
{
    [PelsaraMessage("debug/load_client_game/2"), ServerMessage]
    public struct LoadClientMissionMessage : IPelsaraMessage
    {
        public BoardDefinition Board { get; set; }
        public MissionConfiguration MissionConfiguration { get; set; }
    }
}
