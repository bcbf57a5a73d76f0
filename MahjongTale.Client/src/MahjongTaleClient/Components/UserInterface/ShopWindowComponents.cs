/*
 * Shop window settings in the scene pool: the tab to open first, and the tabs to disable.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow {

	[Scene]
	public class InitialShopTabComponent : IComponent {
		/// <summary>
		/// The tab that the shop opens on.
		/// </summary>
		public ShopTab Tab;
	}

	[Scene]
	public class ShopTabsToDisableComponent : IComponent {
		/// <summary>
		/// The tabs to disable. An empty array disables none.
		/// </summary>
		public ShopTab[] Tabs;
	}
}
