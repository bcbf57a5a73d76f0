/*
 * Single-entity component mapping each PowerUpsPackType to its PowerUpsPackConfiguration. Any pack
 * type without an entry has no configuration, and nothing here creates the dictionary.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;

namespace Assets.Scripts.SharedScripts.Components.Shop {

    [PersistentAttribute]
    [SingleEntity]
    public class PowerUpsPacksComponent : IComponent {
        
        public Dictionary<PowerUpsPackType, PowerUpsPackConfiguration> PowerUpsPacks;
    }
}
