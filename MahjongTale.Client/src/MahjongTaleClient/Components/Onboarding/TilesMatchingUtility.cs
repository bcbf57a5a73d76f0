/*
 * Locks or unlocks all tiles at once by setting the same Locked value on every entity in the
 * scene's Tile group.
 */
namespace Mahjong.Client
{
	public static class TilesMatchingUtility
	{
		public static void SetTilesLock(bool locked)
		{
			// GetEntities returns an array, so the loop walks a fixed list even while the group
			// changes as flags are set.
			foreach (var tile in Pools.scene.GetGroup(SceneMatcher.Tile).GetEntities())
			{
				tile.IsLocked(locked);
			}
		}
	}
}
