/*
 * Console message with five string fields, one per collection category, each holding its ids as a
 * single string rather than a list.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("debug/unlock_collections/1"), ConsoleMessage]
    public struct UnlockCollectionsMessage : IPelsaraMessage
    {
        public string TileBackgroundIds { get; set; }
        public string TileSymbolIds { get; set; }
        public string AvatarFramesIds { get; set; }
        public string GameBackgroundIds { get; set; }
        public string EmoticonIds { get; set; }
    }
}
