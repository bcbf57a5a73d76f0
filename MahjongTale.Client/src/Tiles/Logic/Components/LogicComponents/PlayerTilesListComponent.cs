/*
 * Keeps a list of tile entities, and ClearPlayerTiles removes them from the scene pool.
 */
using System.Collections.Generic;
using Entitas;
using Mahjong.Shared;
using UnityScripts.Extensions;

namespace Mahjong.Server {

    [PersistentAttribute]
    public class PlayerTilesListComponent : IComponent {
        
        public List<Entity> tiles;

        /// <summary>
        /// Calls SafeDestroyEntity for each tile; tiles must not be null.
        /// </summary>
        public void ClearPlayerTiles() {
            foreach (var tile in tiles) {
                Pools.scene.SafeDestroyEntity(tile);
            }
            // The list is cleared only after the loop, because changing a List while foreach walks
            // it throws.
            tiles.Clear();
        }
    }
}
