/*
 * Single-entity component mapping string keys to integer versions; the dictionary is not created
 * here and may be null.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Server {

    [PersistentAttribute]
    [SingleEntity]
    public class AssetsVersionsComponent : IComponent {
        public Dictionary<string, int> assetsVersions;
    }
}
