/*
 * Server message mapping each gacha type to a content overview. A type missing from the dictionary
 * has no overview in this message.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/gacha_content_overviews/1"), ServerMessage]
    public struct SetGachaContentOverviewMessage : IPelsaraMessage
    {
        public Dictionary<GachaType, GachaContentOverview> GachaContentOverviews { get; set; }
    }
}
