/*
 * Empty marker component in the scene pool, also marked with PersistentAttribute.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {
   
    [Scene]
    [PersistentAttribute]
    public class PlayingComponent : IComponent { }
}
