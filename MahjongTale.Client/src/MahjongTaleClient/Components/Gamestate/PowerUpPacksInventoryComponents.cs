/*
 * Persistent single-entity inventory that counts owned power-up packs for each PowerUpsPackType. A
 * pack type that was never added has no dictionary entry at all, which is not the same as an entry
 * holding zero.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Enumerations;

namespace SharedScripts.Components.Gamestate.PowerUps {

	[PersistentAttribute]
	[SingleEntity]
	public class PowerUpPacksInventoryComponent : IComponent {
		public Dictionary<PowerUpsPackType, int> PowerUpsPacks;
	}
}
