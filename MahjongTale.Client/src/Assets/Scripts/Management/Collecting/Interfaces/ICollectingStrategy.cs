/*
 * Contract for a collecting strategy that collects a list of entities. It also checks whether
 * match counts, match types and the full collection condition are met.
 */
using System.Collections.Generic;
using Entitas;

namespace Mahjong.Shared
{
	public interface ICollectingStrategy
	{
	    int matchesCountToCollectionConditionFullfilled { get; }

        bool Collect(List<Entity> entities);
        bool IsCollectionConditionFullfilled(List<Entity> entities);
        bool HaveEnoughtMatchedCounts(List<Entity> entities);
        bool HaveEnoughtMatchedTypes(List<Entity> entities);
        
	}
}
