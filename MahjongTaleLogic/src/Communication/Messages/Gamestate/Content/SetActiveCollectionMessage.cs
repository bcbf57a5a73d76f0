/*
 * Client message that selects one item, by id, within an asset bundle type as the active
 * collection choice.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/active_collection/1"), ClientMessage]
    public struct SetActiveCollectionMessage : IPelsaraMessage
    {
        public AssetBundleType BundleType { get; set; }
        public int ItemId { get; set; }
    }
}
