/*
 * Server message wrapping one CastleConfiguration object under the castle_config route.
 */
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Progress
{
    [PelsaraMessage("progress/castle_config/1"), ServerMessage]
    public struct UpdateCastleConfigMessage : IPelsaraMessage
    {
        public CastleConfiguration CastleConfiguration { get; set; }
    }
}
