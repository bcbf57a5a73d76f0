/*
 * Single-entity component mapping each GachaType to a GachaContentOverview. A type without an
 * entry has no overview, and the dictionary itself is not created here.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;

namespace Mahjong.Shared {

    [PersistentAttribute]
    [SingleEntity]
    public class GachaContentOverviewComponent : IComponent {
        
        public Dictionary<GachaType, GachaContentOverview> gachaContentOverviews;
    }
}
