/*
 * Single-entity component carrying an InGameRecoveryConfiguration object; it has no pool
 * attribute, and the configuration's contents are defined elsewhere in the project.
 */
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;

namespace MahjongTaleClient.SharedScripts.Components.Shop {
    
    [PersistentAttribute]
    [SingleEntity]
    public class InGameRecoveryComponent : IComponent {
        
        public InGameRecoveryConfiguration inGameRecovery;
    }
}
