/*
 * Scene-pool component that tags an entity with the PowerUpType value it belongs to.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {

	[Scene]
	public class PowerUpButtonComponent : IComponent {

		public PowerUpType type;
	}
}
