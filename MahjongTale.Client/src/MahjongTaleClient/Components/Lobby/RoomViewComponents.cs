/*
 * Empty scene-pool flag marking a room view entity.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.Lobby {

	[Scene]
	public class RoomViewComponent : IComponent { }
}
