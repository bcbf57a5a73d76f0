/*
 * Empty scene-pool flag marking the lobby's input entity.
 */
using Entitas;

namespace MahjongTaleClient.Components.Input {

	[Scene]
	public class LobbyInputComponent : IComponent { }
}
