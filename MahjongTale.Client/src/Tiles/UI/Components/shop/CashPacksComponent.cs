/*
 * Holds default window title and description strings, and maps an integer key to each
 * CashPackConfiguration. Lookups for a missing key find no entry.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class CashPacksComponent : IComponent {

		public string defaultWindowTitle;
		public string defaultWindowDescription;
        
		public Dictionary<int, CashPackConfiguration> packs;
	}
}
