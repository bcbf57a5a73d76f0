using System.Collections.Generic;
using Entitas;
using Mahjong.Shared;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface
{
	// Opens and closes the in-game windows. Each entity of the scene pool with an InGameWindow component gets its
	// prefab instantiated (kept in the entity's View) and IWindowController.Initialize called with the entity. The
	// window opened last is the active one: the one under it is hidden (OnHide) and comes back (OnRestore) when the
	// windows over it are gone. Destroying the entity destroys its window.
	// The client's start creates one system and calls Execute every frame.
	public class InGameWindowManagementSystem
	{
		/// <summary>
		/// Windows are kept from bottom to top, so the last entry is the active window. The list is
		/// static, so it outlives any one system instance.
		/// </summary>
		private static readonly List<Entity> _openedWindows = new List<Entity>();
		/// <summary>
		/// Maps an entity to its instantiated window. Being in this map is what stops Execute from
		/// opening the same entity twice.
		/// </summary>
		private static readonly Dictionary<Entity, GameObject> _windowObjects = new Dictionary<Entity, GameObject>();

		private readonly Group _windows;

		public InGameWindowManagementSystem()
		{
			_windows = Pools.scene.GetGroup(SceneMatcher.InGameWindow);
			// Removing before adding keeps a single handler on the group even when another system
			// instance is built.
			_windows.OnEntityRemoved -= OnWindowEntityRemoved;
			_windows.OnEntityRemoved += OnWindowEntityRemoved;
		}

		public void Execute()
		{
			foreach (var entity in _windows.GetEntities())
			{
				if (!_windowObjects.ContainsKey(entity))
				{
					OpenWindow(entity);
				}
			}
		}

		public static void CloseActiveWindow()
		{
			if (_openedWindows.Count > 0)
			{
				// Destroying the top entity closes its window through OnWindowEntityRemoved. With
				// no window open, this does nothing.
				Pools.scene.SafeDestroyEntity(_openedWindows[_openedWindows.Count - 1]);
			}
		}

		private static void OpenWindow(Entity entity)
		{
			var prefab = ((InGameWindowComponent)entity.GetComponent(SceneComponentIds.InGameWindow)).prefab;
			var window = Object.Instantiate(prefab);
			_windowObjects[entity] = window;
			// The window is kept both in this map and in the entity's View.
			entity.ReplaceComponent(SceneComponentIds.View, new ViewComponent { gameObject = window });

			if (_openedWindows.Count > 0)
			{
				var windowUnderneath = _windowObjects[_openedWindows[_openedWindows.Count - 1]];
				// OnHide is called while the window underneath is still active, before
				// SetActive(false).
				windowUnderneath.GetComponentInChildren<IWindowController>().OnHide();
				windowUnderneath.SetActive(false);
			}

			_openedWindows.Add(entity);
			// The window is already on the stack when Initialize runs, so a window opened from
			// Initialize goes above it.
			window.GetComponentInChildren<IWindowController>().Initialize(entity);
		}

		private static void OnWindowEntityRemoved(Group group, Entity entity, int index, IComponent component)
		{
			GameObject window;
			// An entity that still has InGameWindow lost some other component, not its window.
			// Entities that were never opened are ignored.
			if (entity.HasComponent(SceneComponentIds.InGameWindow) || !_windowObjects.TryGetValue(entity, out window))
			{
				return;
			}

			// Checked before removal: only closing the top window restores the one below, and
			// closing a lower one leaves the screen as it is.
			var wasActive = _openedWindows[_openedWindows.Count - 1] == entity;
			_windowObjects.Remove(entity);
			_openedWindows.Remove(entity);
			Object.Destroy(window);

			if (wasActive && _openedWindows.Count > 0)
			{
				var restoredWindow = _windowObjects[_openedWindows[_openedWindows.Count - 1]];
				// The window is activated before OnRestore, the reverse of the order used when
				// hiding it.
				restoredWindow.SetActive(true);
				restoredWindow.GetComponentInChildren<IWindowController>().OnRestore();
			}
		}
	}
}
