/*
 * Empty scene-pool marker component with no fields and no single-entity restriction.
 */
using Entitas;

namespace Assets.Scripts.SharedScripts.Components.Shop {

    [Scene]
    public class ShopComponent : IComponent { }
}
