/*
 * Two contracts over a board held as a three-level nested list of entities. One checks whether a
 * tile is interactable or covering, and the other returns the entities needing an update.
 */
using System.Collections.Generic;
using Entitas;

namespace Mahjong.Shared
{
    public interface IInteractivityCheckStrategy
    {
        /// <summary>
        /// ignoreBoardEffects defaults to false, so board effects count unless a caller opts out.
        /// </summary>
        bool IsInteractable(Entity entity, List<List<List<Entity>>> tileEntities, bool ignoreBoardEffects = false);
        bool IsCovering(Entity tile, List<List<List<Entity>>> boardFields);
    }

    public interface IInteractivityUpdateStrategy
    {
        List<Entity> GetListForUpdate(Entity entity, List<List<List<Entity>>> tileEntities);
    }
}
