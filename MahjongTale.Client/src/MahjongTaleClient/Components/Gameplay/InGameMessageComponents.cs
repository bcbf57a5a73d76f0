/*
 * Scene-pool flag InGameMessage; Mahjong.Shared has a separate persistent-pool class with the same
 * name.
 */
using Entitas;

namespace Assets.Scripts.SharedScripts.Components.Gameplay {

	[Scene]
	public class InGameMessageComponent : IComponent { }
}
