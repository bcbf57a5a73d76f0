/*
 * Contract for a strategy that updates an entity's marking under a TileMatchingRulesComponent.
 */
using Entitas;

namespace Mahjong.Shared
{
    public interface IMarkingStrategy
    {
        void UpdateMarking(Entity entity, TileMatchingRulesComponent tileMatchingRule);
    }
}
