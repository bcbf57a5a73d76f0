/*
 * Scene-pool component that attaches an IBlockedContent reference to an entity and adds no logic.
 */
using Entitas;
using Mahjong.Shared;

namespace MahjongTaleClient.SharedScripts.Components.Popups.Contents {

    [Scene]
	public class BlockedContentComponent : IComponent {
	    public IBlockedContent content;
	}
}
