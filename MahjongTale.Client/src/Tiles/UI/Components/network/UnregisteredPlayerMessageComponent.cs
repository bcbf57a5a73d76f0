/*
 * Empty component with no pool attribute, used only as a presence flag.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
    public class UnregisteredPlayerMessageComponent : IComponent {}
}
