using Entitas;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface
{
	// Refreshes the developer settings fields when their entity is flagged DeveloperRefreshable (again).
	public class DeveloperRefreshingSystem : ReactiveSystem
	{
		public DeveloperRefreshingSystem()
			: base(Pools.scene, Matcher.AllOf(SceneMatcher.DeveloperRefreshable, SceneMatcher.Refreshable))
		{
		}

		protected override void Execute(Entity entity)
		{
			// Runs each time the entity enters the group, i.e. when either flag is added or
			// replaced while both are present.
			entity.refreshable.refreshableObject.Refresh();
		}
	}
}
