/*
 * Server message grouping collection item specifications by gacha item type, one list per type,
 * under the collections_prices route.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/collections_prices/1"), ServerMessage]
    public struct SetCollectionsPricesMessage : IPelsaraMessage
    {
        public Dictionary<GachaItemType, List<CollectionItemSpecification>> Collections { get; set; }
    }
}
