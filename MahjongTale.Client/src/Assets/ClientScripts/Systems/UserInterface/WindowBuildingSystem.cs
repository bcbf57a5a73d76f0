using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface
{
	// Builds a window from prefabs.WindowBuilder for every scene entity flagged WindowCreating, and destroys a window
	// when its entity is destroyed (a window and its entity each destroy the other).
	public class WindowBuildingSystem : ReactiveSystem
	{
		public WindowBuildingSystem() : base(Pools.scene, SceneMatcher.WindowCreating)
		{
			Pools.scene.GetGroup(SceneMatcher.Window).OnEntityRemoved += (group, entity, index, component) =>
			{
				// The removed component is the WindowComponent itself. A window that isn't
				// IDestroyable is left in place.
				var window = ((WindowComponent)component).window as IDestroyable;
				if (window != null)
				{
					window.DestroyElement();
				}
			};
		}

		protected override void Execute(Entity entity)
		{
			// The flag is cleared before building so the entity is not built twice. Setting the
			// flag again builds another window.
			entity.IsWindowCreating(false);
			Object.Instantiate(Pools.persistent.prefabs.WindowBuilder)
				.GetComponent<WindowBuilderBehaviour>()
				.Build(entity);
		}
	}
}
