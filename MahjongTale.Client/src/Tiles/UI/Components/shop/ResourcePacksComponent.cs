/*
 * Holds default window title and description strings plus a list of ResourcePackConfiguration.
 * Because it is a list, order is kept and duplicates are allowed.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using Mahjong.Shared;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class ResourcePacksComponent : IComponent {
		public string defaultWindowTitle;
		public string defaultWindowDescription;
		public List<ResourcePackConfiguration> packs;
	}
}
