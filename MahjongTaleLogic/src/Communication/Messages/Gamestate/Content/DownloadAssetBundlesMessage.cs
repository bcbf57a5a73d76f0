/*
 * Server message listing asset bundle descriptions, bound to a handshake route although it sits in
 * the content namespace.
 */
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("handshake/download_assets/1"), ServerMessage]
    public struct DownloadAssetBundlesMessage : IPelsaraMessage
    {
        public List<AssetBundleInfo> Bundles { get; set; }
    }
}
