/*
 * Board layout: width, height and tile list, with a per-type tile cap that stays 4 unless set.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.Board
{
    public class BoardDefinition
    {   
        public int MaxTilesPerType { get; set; } = 4;
        public int Width { get; set; }
        public int Height { get; set; }
        public List<TileDefinition> Tiles { get; set; }
    }
}
