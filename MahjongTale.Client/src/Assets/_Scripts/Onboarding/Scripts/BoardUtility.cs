using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Mahjong.Shared
{
  // Questions about the tiles on the board: the Tile entities of the scene pool not collected yet. A tile at
  // position (x, y, z) takes the cells x .. x + sizeX - 1 and y .. y + sizeY - 1 of layer z. Two interactive tiles of
  // one type make a move.
  public static class BoardUtility
  {
    // The tiles that keep a tile from being interactive: those lying over it, and its neighbours on the left and on
    // the right when it has both.
    public static IEnumerable<Entity> GetBlockingTilesEntities(Entity tile)
    {
      // Collected tiles are ignored, and the tile itself is left out by reference.
      var otherTiles = GetTilesOnBoard().Where(e => e != tile).ToList();
      var position = tile.position;

      // Overlap uses strict bounds: a tile at x 0 of width 2 and a tile at x 2 do not overlap. Any
      // higher layer counts.
      var blockingTiles = otherTiles
        .Where(e => e.position.z > position.z && OverlapsHorizontally(e, tile) && OverlapsVertically(e, tile))
        .ToList();

      var sameLayerTiles = otherTiles.Where(e => e.position.z == position.z && OverlapsVertically(e, tile)).ToList();
      // A left neighbour ends exactly at the tile's edge: x 0 with width 2 touches a tile at x 2.
      var leftTiles = sameLayerTiles.Where(e => e.position.x + e.tile.sizeX == position.x).ToList();
      var rightTiles = sameLayerTiles.Where(e => e.position.x == position.x + tile.tile.sizeX).ToList();
      // With either side free, the same layer blocks nothing.
      if (leftTiles.Any() && rightTiles.Any())
      {
        blockingTiles.AddRange(leftTiles);
        blockingTiles.AddRange(rightTiles);
      }

      return blockingTiles;
    }

    // No move is left on the board, whatever power-ups the player has.
    public static bool IsPlayerStuckIgnoringPowerUps()
    {
      return !HasPairOfOneType(GetTilesOnBoard().Where(e => e.isInteractive));
    }

    // A reshuffle puts the tiles' types on other places: it brings a move when two places are interactive and two
    // tiles left are of one type.
    public static bool WillReshuffleHelp()
    {
      var tilesOnBoard = GetTilesOnBoard().ToList();
      // All tiles left count toward a pair, not only interactive ones.
      return tilesOnBoard.Count(e => e.isInteractive) >= 2 && HasPairOfOneType(tilesOnBoard);
    }

    private static IEnumerable<Entity> GetTilesOnBoard()
    {
      return Pools.scene.GetGroup(SceneMatcher.Tile).GetEntities().Where(e => !e.isCollected);
    }

    private static bool HasPairOfOneType(IEnumerable<Entity> tiles)
    {
      return tiles.GroupBy(e => e.tile.Type).Any(g => g.Count() >= 2);
    }

    private static bool OverlapsHorizontally(Entity first, Entity second)
    {
      return first.position.x < second.position.x + second.tile.sizeX && second.position.x < first.position.x + first.tile.sizeX;
    }

    private static bool OverlapsVertically(Entity first, Entity second)
    {
      return first.position.y < second.position.y + second.tile.sizeY && second.position.y < first.position.y + first.tile.sizeY;
    }
  }
}
