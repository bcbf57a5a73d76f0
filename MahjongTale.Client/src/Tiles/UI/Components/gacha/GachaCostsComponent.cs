/*
 * Maps each GachaType to a ResourceBundle cost; a type missing from the dictionary has no entry.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class GachaCostsComponent : IComponent {
		public Dictionary<GachaType, ResourceBundle> costs;
	}
}
