/*
 * Declares two components. One derives from NetworkMessageComponent for UpdateGameInfoMessage and
 * adds no members of its own. The other is an empty flag.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[PersistentAttribute]
	public class UpdateGameInfoMessageComponent : NetworkMessageComponent<UpdateGameInfoMessage>, IComponent { }

	[PersistentAttribute]
	public class WaitingForServerResponseComponent : IComponent { }
}
