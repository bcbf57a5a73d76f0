/*
 * A plain class, not an Entitas component, that groups an IComponent, an integer index and a Pool.
 * All three fields are readonly and set once by the constructor.
 */
using Entitas;

namespace Mahjong.Shared {

    public class ComponentInfo {

        public readonly IComponent component;
        public readonly int index;
        public readonly Pool pool;

        public ComponentInfo(IComponent component, int index, Pool pool) {
            this.component = component;
            this.index = index;
            this.pool = pool;
        }
    }
}
