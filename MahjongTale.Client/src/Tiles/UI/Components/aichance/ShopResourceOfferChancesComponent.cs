/*
 * Maps each ResourceType to a float chance. Nothing here requires the values to sum to one or lie
 * in any range.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class ShopResourceOfferChancesComponent : IComponent {
		public Dictionary<ResourceType, float> chances;
	}
}
