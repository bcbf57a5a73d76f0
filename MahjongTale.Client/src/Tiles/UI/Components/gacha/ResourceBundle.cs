using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Shared {

	// An amount of one resource (a gacha's price in GachaCostsComponent.costs).
	public class ResourceBundle {
		public ResourceType type;
		/// <summary>
		/// Units of the resource named by type; one bundle covers one resource.
		/// </summary>
		public int amount;
	}
}
