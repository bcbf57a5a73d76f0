/*
 * Maps each PowerUpType to an IPowerUpButtonStrategy; the dictionary is fully qualified instead of
 * imported.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Client {
	
	[PersistentAttribute]
	public class PowerUpStrategiesComponent : IComponent {
		public System.Collections.Generic.Dictionary<PowerUpType, IPowerUpButtonStrategy> powerUpStrategies;
	}
}
