using UnityEngine;

namespace Mahjong.Client
{
  /// <summary>
  /// With 2x2 cells, a tile at grid x=4 covers cells 4 and 5, so a tile at x=5 overlaps it by half.
  /// </summary>
  public static class TileDefinitionUtility
  {
    // A standard tile covers 2x2 board grid cells, so tiles can lie half a tile apart.
    public static readonly Vector2 DefaultTileSize = new Vector2(2, 2);
  }
}
