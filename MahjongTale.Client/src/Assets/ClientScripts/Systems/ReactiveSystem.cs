using System.Collections.Generic;
using Entitas;

namespace MahjongTaleClient.SharedScripts.Systems
{
	// A system that collects the entities that came into its group (added, or one of their components replaced) and
	// processes them on the next Execute, once, if they still match. The client's start calls Execute every frame.
	public abstract class ReactiveSystem
	{
		private readonly List<Entity> _collectedEntities = new List<Entity>();
		private readonly Pool _pool;
		private readonly IMatcher _matcher;

		protected ReactiveSystem(Pool pool, IMatcher matcher)
		{
			_pool = pool;
			_matcher = matcher;
			pool.GetGroup(matcher).OnEntityAdded += (group, entity, index, component) =>
			{
				// Each entity is kept once, so several changes before the next Execute still
				// process it only once.
				if (!_collectedEntities.Contains(entity))
				{
					_collectedEntities.Add(entity);
				}
			};
		}

		public void Execute()
		{
			// The list is copied and cleared first, so an entity that enters the group during this
			// Execute waits for the next call.
			var entities = _collectedEntities.ToArray();
			_collectedEntities.Clear();
			foreach (var entity in entities)
			{
				// Entities destroyed since they were collected, and those that left the group, are
				// skipped.
				if (_pool.HasEntity(entity) && _matcher.Matches(entity))
				{
					Execute(entity);
				}
			}
		}

		protected abstract void Execute(Entity entity);
	}
}
