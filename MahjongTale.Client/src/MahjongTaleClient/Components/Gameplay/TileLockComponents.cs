/*
 * Empty scene-pool Locked flag for tiles; TilesMatchingUtility.SetTilesLock sets it through
 * IsLocked.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.Gameplay.Tile {

	[Scene]
	public class LockedComponent : IComponent { }
}
