/*
 * Empty scene-pool flag marking the lobby camera entity.
 */
using Entitas;

namespace MahjongTaleClient.Components.Lobby {

	[Scene]
	public class LobbyCameraComponent : IComponent { }
}
