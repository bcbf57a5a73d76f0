using Entitas;

namespace Mahjong.Client
{
	/// <summary>
	/// Stateless helpers that read the scene pool's groups on every call.
	/// </summary>
	public static class InputUtility
	{
		// The board's starting animations run while their entities are in the scene pool.
		public static bool IsPlayingStartingAnimation()
		{
			return Pools.scene.GetGroup(Matcher.AllOf(SceneComponentIds.GameStartingAnimation)).count > 0
				|| Pools.scene.GetGroup(Matcher.AllOf(SceneComponentIds.PlaneStartingAnimation)).count > 0;
		}
	}
}
