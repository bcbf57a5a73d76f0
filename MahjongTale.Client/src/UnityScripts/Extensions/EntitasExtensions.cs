using MahjongTaleClient.SharedScripts.Enums;
using UnityEngine;

// Helpers on the pools and entities that the scripts call as methods of Pool and Entity; they sit on the partial
// classes so that every script sees them, whatever it imports.
namespace Entitas {

    public partial class Pool {

        // The only entity matching, or null when none does.
        public Entity GetSingleEntity(IMatcher matcher) {
            return GetGroup(matcher).GetSingleEntity();
        }

        /// <summary>
        /// True when no entity matches.
        /// </summary>
        public bool IsGroupEmpty(IMatcher matcher) {
            return GetGroup(matcher).count == 0;
        }

        // Destroys the entity unless it is null or already gone (a window and its entity each destroy the other).
        public void SafeDestroyEntity(Entity entity) {
            if (entity != null && HasEntity(entity)) {
                DestroyEntity(entity);
            }
        }

        /// <summary>
        /// Does nothing when no entity matches.
        /// </summary>
        public void TryDestroySingleEntity(IMatcher matcher) {
            SafeDestroyEntity(GetSingleEntity(matcher));
        }
    }

    public partial class Entity {

        // Sets the trigger of that name on the animator of the entity's view.
        public void PlayTriggeredAnimation(AnimationTriggerType type) {
            var animator = view.gameObject.GetComponentInChildren<Animator>();
            if (animator != null) {
                animator.SetTrigger(type.ToString());
            }
        }
    }
}
