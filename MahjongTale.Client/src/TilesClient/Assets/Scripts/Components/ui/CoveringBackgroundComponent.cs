/*
 * Empty scene-pool marker component; its presence alone carries meaning.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	public class CoveringBackgroundComponent : IComponent { }
}
