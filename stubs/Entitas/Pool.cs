// Stand-in for the Entitas 0.3x runtime (Pool, PoolMetaData, PoolExtension): a small working replacement written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

	public class PoolMetaData {

		public readonly string poolName;
		public readonly string[] componentNames;
		public readonly Type[] componentTypes;

		public PoolMetaData(string poolName, string[] componentNames, Type[] componentTypes) {
			this.poolName = poolName;
			this.componentNames = componentNames;
			this.componentTypes = componentTypes;
		}
	}

	public partial class Pool {

		readonly int _totalComponents;
		readonly PoolMetaData _metaData;
		int _creationIndex;
		readonly List<Entity> _entities = new List<Entity>();
		readonly HashSet<Entity> _members = new HashSet<Entity>();
		Entity[] _entitiesCache;
		readonly Dictionary<IMatcher, Group> _groups = new Dictionary<IMatcher, Group>();
		readonly List<Group>[] _groupsForIndex;

		public int totalComponents { get { return _totalComponents; } }
		public PoolMetaData metaData { get { return _metaData; } }
		public int count { get { return _members.Count; } }

		public Pool(int totalComponents, int startCreationIndex, PoolMetaData metaData) {
			_totalComponents = totalComponents;
			_creationIndex = startCreationIndex;
			_metaData = metaData;
			_groupsForIndex = new List<Group>[totalComponents];
		}

		public Entity CreateEntity() {
			// Always a new Entity here; Entitas 0.3x reuses a destroyed entity when one is left
			// and only otherwise builds a new one.
			var entity = new Entity(_totalComponents, _creationIndex++, _metaData);
			entity.OnComponentAdded += UpdateGroups;
			entity.OnComponentRemoved += UpdateGroups;
			entity.OnComponentReplaced += UpdateGroups;
			_members.Add(entity);
			_entities.Add(entity);
			_entitiesCache = null;
			return entity;
		}

		public void DestroyEntity(Entity entity) {
			if (!_members.Contains(entity)) {
				// Entitas 0.3x throws PoolDoesNotContainEntityException here; this stub throws
				// InvalidOperationException.
				throw new InvalidOperationException("Cannot destroy " + entity + ": the pool " + PoolName + " does not hold it.");
			}
			entity.RemoveAllComponents();
			entity.OnComponentAdded -= UpdateGroups;
			entity.OnComponentRemoved -= UpdateGroups;
			entity.OnComponentReplaced -= UpdateGroups;
			_members.Remove(entity);
			_entities.Remove(entity);
			_entitiesCache = null;
		}

		public void DestroyAllEntities() {
			foreach (var entity in GetEntities()) {
				DestroyEntity(entity);
			}
		}

		public bool HasEntity(Entity entity) {
			return _members.Contains(entity);
		}

		public Entity[] GetEntities() {
			return _entitiesCache ?? (_entitiesCache = _entities.ToArray());
		}

		public Group GetGroup(IMatcher matcher) {
			Group group;
			if (_groups.TryGetValue(matcher, out group)) {
				return group;
			}
			group = new Group(matcher);
			foreach (var entity in GetEntities()) {
				group.HandleEntitySilently(entity);
			}
			_groups.Add(matcher, group);
			foreach (var index in matcher.indices) {
				(_groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group>())).Add(group);
			}
			return group;
		}

		// A handler may create groups: those are filled already, so only the groups present before the change are told.
		void UpdateGroups(Entity entity, int index, IComponent component) {
			var groups = _groupsForIndex[index];
			for (int i = 0, n = groups == null ? 0 : groups.Count; i < n; i++) {
				groups[i].HandleEntity(entity, index, component);
			}
		}

		void UpdateGroups(Entity entity, int index, IComponent previousComponent, IComponent newComponent) {
			var groups = _groupsForIndex[index];
			for (int i = 0, n = groups == null ? 0 : groups.Count; i < n; i++) {
				groups[i].UpdateEntity(entity, index, previousComponent, newComponent);
			}
		}

		string PoolName { get { return _metaData != null ? _metaData.poolName : "Pool"; } }

		public override string ToString() {
			return PoolName;
		}
	}

	public static class PoolExtension {

		public static Entity[] GetEntities(this Pool pool, IMatcher matcher) {
			return pool.GetGroup(matcher).GetEntities();
		}
	}
}
