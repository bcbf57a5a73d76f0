/*
 * Server message with two lists: gachas still to claim and collections already unlocked.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Models;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/players_collections/1"), ServerMessage]
    public struct PlayersCollectionsMessage : IPelsaraMessage
    {
        public List<GachaToClaim> GachasToClaim { get; set; }
        public List<GachaCollection> UnlockedCollections { get; set; }
    }
}
