using Assets.Scripts.SharedScripts.Components;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems
{
	// Marks each second that elapses: the persistent pool's SecondsElapsed is replaced once a second with the seconds
	// since the start, so what counts down (the ad chest's panel) refreshes on its group's OnEntityAdded.
	// The client's start creates one system and calls Execute every frame.
	public class SecondsElapsedSystem
	{
		/// <summary>
		/// (int)Time.time is never -1, so the first Execute always replaces the component.
		/// </summary>
		private int _elapsedSeconds = -1;

		public void Execute()
		{
			// The time is truncated, e.g. 2.9 s gives 2, so the component changes only when a
			// whole second passes.
			var elapsedSeconds = (int)Time.time;
			if (elapsedSeconds == _elapsedSeconds)
			{
				return;
			}

			_elapsedSeconds = elapsedSeconds;
			// The component lives on a single entity, which is created the first time it is
			// needed.
			var entity = Pools.persistent.GetSingleEntity(PersistentMatcher.SecondsElapsed) ?? Pools.persistent.CreateEntity();
			entity.ReplaceComponent(PersistentComponentIds.SecondsElapsed, new SecondsElapsedComponent { ElapsedSeconds = elapsedSeconds });
		}
	}
}
