// Stand-in for the Entitas 0.3x runtime (Group and its events): a small working replacement written from its callers.
using System;
using System.Collections.Generic;

namespace Entitas {

	public class Group {

		public delegate void GroupChanged(Group group, Entity entity, int index, IComponent component);
		public delegate void GroupUpdated(Group group, Entity entity, int index, IComponent previousComponent, IComponent newComponent);

		public event GroupChanged OnEntityAdded;
		public event GroupChanged OnEntityRemoved;
		public event GroupUpdated OnEntityUpdated;

		readonly IMatcher _matcher;
		readonly List<Entity> _entities = new List<Entity>();
		readonly HashSet<Entity> _members = new HashSet<Entity>();
		Entity[] _entitiesCache;

		public IMatcher matcher { get { return _matcher; } }
		public int count { get { return _members.Count; } }

		internal Group(IMatcher matcher) {
			_matcher = matcher;
		}

		public bool ContainsEntity(Entity entity) {
			return _members.Contains(entity);
		}

		public Entity[] GetEntities() {
			return _entitiesCache ?? (_entitiesCache = _entities.ToArray());
		}

		public Entity GetSingleEntity() {
			if (_members.Count > 1) {
				throw new SingleEntityException("Expected at most one entity in the group " + _matcher + " but found " + _members.Count + ".");
			}
			return _members.Count == 0 ? null : _entities[0];
		}

		// Silent: fills a new group with the pool's existing entities.
		internal void HandleEntitySilently(Entity entity) {
			if (_matcher.Matches(entity)) {
				Add(entity);
			}
		}

		internal void HandleEntity(Entity entity, int index, IComponent component) {
			if (_matcher.Matches(entity)) {
				if (Add(entity) && OnEntityAdded != null) {
					OnEntityAdded(this, entity, index, component);
				}
			} else if (Remove(entity) && OnEntityRemoved != null) {
				OnEntityRemoved(this, entity, index, component);
			}
		}

		internal void UpdateEntity(Entity entity, int index, IComponent previousComponent, IComponent newComponent) {
			if (!_members.Contains(entity)) {
				return;
			}
			if (OnEntityRemoved != null) {
				OnEntityRemoved(this, entity, index, previousComponent);
			}
			if (OnEntityAdded != null) {
				OnEntityAdded(this, entity, index, newComponent);
			}
			if (OnEntityUpdated != null) {
				OnEntityUpdated(this, entity, index, previousComponent, newComponent);
			}
		}

		bool Add(Entity entity) {
			if (!_members.Add(entity)) {
				return false;
			}
			_entities.Add(entity);
			_entitiesCache = null;
			return true;
		}

		bool Remove(Entity entity) {
			if (!_members.Remove(entity)) {
				return false;
			}
			_entities.Remove(entity);
			_entitiesCache = null;
			return true;
		}

		public override string ToString() {
			return "Group(" + _matcher + ")";
		}
	}

	public class SingleEntityException : Exception {

		public SingleEntityException() {
		}

		internal SingleEntityException(string message) : base(message) {
		}
	}
}
