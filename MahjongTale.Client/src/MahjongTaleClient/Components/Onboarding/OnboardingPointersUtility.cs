/*
 * Shows and hides onboarding pointers and keeps each pointer object together with the
 * OnboardingPointer flag on its entity. Putting a pointer first removes any old one, so each
 * entity has at most one. Removing a pointer drops the map entry, destroys the object and clears
 * the flag.
 */
using System.Collections.Generic;
using Entitas;
using Mahjong.Client;
using MahjongTaleClient.Components.Gameplay.Onboarding;
using MahjongTaleClient.Onboarding;
using UnityEngine;

namespace SharedScripts.Utilities
{
	// The onboarding's pointers (prefabs.OverlayOnboardingPointer): one over an entity's view, inside the onboarding
	// window; the entity is flagged OnboardingPointer while it has one.
	public static class OnboardingPointersUtility
	{
		/// <summary>
		/// Static map from each entity to its live pointer, shared by all callers. An entry lasts
		/// until RemovePointerFromGameObject is called for that entity.
		/// </summary>
		private static readonly Dictionary<Entity, GameObject> _pointers = new Dictionary<Entity, GameObject>();

		public static GameObject PutPointerOverGameObject(Entity entity, OnboardingWindowStructure windowStructure)
		{
			// Clears an earlier pointer first; without this, a second call for the same entity
			// would leave the old pointer on screen, no longer tracked by the map.
			RemovePointerFromGameObject(entity);

			// Parenting the pointer to the window container keeps it inside the onboarding
			// window's hierarchy.
			var pointer = Object.Instantiate(PrefabsUtility.GetPrefabs().OverlayOnboardingPointer, windowStructure.WindowContainer.transform);
			// Copies the view's world position once, so the pointer does not follow the view if
			// the view moves later. The entity must have a view with a gameObject.
			pointer.transform.position = entity.view.gameObject.transform.position;
			_pointers[entity] = pointer;
			// ReplaceComponent adds the flag or overwrites an existing one, so calling this again
			// for the same entity does not fail on a duplicate.
			entity.ReplaceComponent(SceneComponentIds.OnboardingPointer, new OnboardingPointerComponent());
			return pointer;
		}

		public static void RemovePointerFromGameObject(Entity entity)
		{
			GameObject pointer;
			// An entity that has no tracked pointer is left untouched, even if it carries the
			// OnboardingPointer flag.
			if (!_pointers.TryGetValue(entity, out pointer))
				return;

			_pointers.Remove(entity);
			// Unity's Object.Destroy removes the pointer at the end of the frame, not immediately.
			Object.Destroy(pointer);
			// Checks for the flag first, because the flag may already have been removed elsewhere.
			if (entity.HasComponent(SceneComponentIds.OnboardingPointer))
				entity.RemoveComponent(SceneComponentIds.OnboardingPointer);
		}
	}
}
