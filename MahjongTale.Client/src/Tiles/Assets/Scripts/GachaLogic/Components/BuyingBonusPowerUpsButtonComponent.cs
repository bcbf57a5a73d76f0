/*
 * Empty scene-pool marker component; only whether an entity has it matters.
 */
using Entitas;

namespace Mahjong.Client {

    [Scene]
    public class BuyingBonusPowerUpsButtonComponent : IComponent {}
}
