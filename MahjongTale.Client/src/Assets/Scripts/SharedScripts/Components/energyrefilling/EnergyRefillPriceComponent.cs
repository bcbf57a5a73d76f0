/*
 * Single-entity component holding an integer price; it has no pool attribute, unlike its
 * scene-pool neighbours.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace MahjongTaleClient.SharedScripts.Components.Shop {

    [SingleEntity]
    [PersistentAttribute]
    public class EnergyRefillPriceComponent : IComponent {
        public int price;
    }
}
