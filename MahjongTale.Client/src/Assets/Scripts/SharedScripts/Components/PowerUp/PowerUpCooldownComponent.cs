/*
 * Scene-pool component storing a power-up type with its total and remaining times as floats;
 * nothing here updates them.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[Scene]
	public class PowerUpCooldownComponent : IComponent {
		public PowerUpType type;
		public float totalTime;
		public float timeLeft;
	}
}
