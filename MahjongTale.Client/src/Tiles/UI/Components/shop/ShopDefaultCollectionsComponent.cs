/*
 * Single-entity component mapping each GachaItemType to an integer default. The meaning of the
 * number is not defined here.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[SingleEntity]
	[PersistentAttribute]
	public class ShopDefaultCollectionsComponent : IComponent {
		public Dictionary<GachaItemType, int> defaults;
	}
}
