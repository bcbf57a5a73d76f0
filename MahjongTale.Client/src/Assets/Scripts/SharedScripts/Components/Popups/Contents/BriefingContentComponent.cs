/*
 * Empty scene-pool marker component; only its presence on an entity carries meaning.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [Scene]
	public class BriefingContentComponent : IComponent { }
}
