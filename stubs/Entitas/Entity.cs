// Stand-in for the Entitas 0.3x runtime (Entity): a small working replacement written from its callers.
using System;
using System.Linq;

namespace Entitas {

	public partial class Entity {

		public delegate void EntityChanged(Entity entity, int index, IComponent component);
		public delegate void ComponentReplaced(Entity entity, int index, IComponent previousComponent, IComponent newComponent);

		public event EntityChanged OnComponentAdded;
		public event EntityChanged OnComponentRemoved;
		public event ComponentReplaced OnComponentReplaced;

		readonly IComponent[] _components;
		readonly int _creationIndex;
		readonly PoolMetaData _metaData;

		public int creationIndex { get { return _creationIndex; } }

		internal Entity(int totalComponents, int creationIndex, PoolMetaData metaData) {
			_components = new IComponent[totalComponents];
			_creationIndex = creationIndex;
			_metaData = metaData;
		}

		public Entity AddComponent(int index, IComponent component) {
			if (HasComponent(index)) {
				// Entitas 0.3x throws EntityAlreadyHasComponentException here; this stub throws
				// InvalidOperationException.
				throw new InvalidOperationException("Cannot add " + NameOf(index) + " to " + this + ": it already has one.");
			}
			_components[index] = component;
			if (OnComponentAdded != null) {
				OnComponentAdded(this, index, component);
			}
			return this;
		}

		public Entity RemoveComponent(int index) {
			if (!HasComponent(index)) {
				throw new InvalidOperationException("Cannot remove " + NameOf(index) + " from " + this + ": it has none.");
			}
			var previous = _components[index];
			_components[index] = null;
			if (OnComponentRemoved != null) {
				OnComponentRemoved(this, index, previous);
			}
			return this;
		}

		public Entity ReplaceComponent(int index, IComponent component) {
			if (!HasComponent(index)) {
				return component != null ? AddComponent(index, component) : this;
			}
			if (component == null) {
				return RemoveComponent(index);
			}
			var previous = _components[index];
			_components[index] = component;
			if (OnComponentReplaced != null) {
				OnComponentReplaced(this, index, previous, component);
			}
			return this;
		}

		public IComponent GetComponent(int index) {
			if (!HasComponent(index)) {
				throw new InvalidOperationException("Cannot get " + NameOf(index) + " from " + this + ": it has none.");
			}
			return _components[index];
		}

		public bool HasComponent(int index) {
			return _components[index] != null;
		}

		public bool HasComponents(int[] indices) {
			return indices.All(HasComponent);
		}

		public IComponent[] GetComponents() {
			return _components.Where(c => c != null).ToArray();
		}

		public int[] GetComponentIndices() {
			return Enumerable.Range(0, _components.Length).Where(HasComponent).ToArray();
		}

		/// <summary>
		/// Always a new T, and index is unused; Entitas 0.3x first pops a reusable instance from
		/// its pool of removed components for that index.
		/// </summary>
		public T CreateComponent<T>(int index) where T : new() {
			return new T();
		}

		internal void RemoveAllComponents() {
			foreach (var index in GetComponentIndices()) {
				RemoveComponent(index);
			}
		}

		string NameOf(int index) {
			return _metaData != null && _metaData.componentNames != null && index < _metaData.componentNames.Length
				? _metaData.componentNames[index] : "component " + index;
		}

		public override string ToString() {
			return "Entity_" + _creationIndex + "(" + string.Join(", ", GetComponentIndices().Select(NameOf)) + ")";
		}
	}
}
