/*
 * Contract for deciding whether two entities match under a given TileMatchingRulesComponent.
 */
using Entitas;

namespace Mahjong.Shared
{
	public interface IMatchingStrategy
	{
        bool IsMatching(Entity entity, Entity other, TileMatchingRulesComponent tileMatchingRule);
	}
}
