/*
 * Contract for a strategy that places tile entities on a board.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Shared
{
    public interface IBuildingBoardStrategy
    {
        /// <summary>
        /// boardFields is a three-level nested list of entities, and seed defaults to null when
        /// omitted.
        /// </summary>
        void SetTilesOnBoard(List<Entity> tiles, Dictionary<TileType, int> tilesLeft, List<List<List<Entity>>> boardFields, Entity rulesEntity, int? seed = null);
    }
}
