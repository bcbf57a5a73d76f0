/*
 * Has the same payload as the debug load message, a board plus a mission configuration, but is
 * bound to the set route and marked as a console message.
 */
using MahjongTaleLogic.Communication.Models.Board;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gameplay.Debug
{
    [PelsaraMessage("debug/set_client_game/2"), ConsoleMessage]
    public struct SetClientMissionMessage : IPelsaraMessage
    {
        public BoardDefinition Board { get; set; }
        public MissionConfiguration MissionConfiguration { get; set; }
    }
}
