/*
 * Scene-pool component storing one integer ItemPrice as an auto-property rather than a public
 * field.
 */
using Entitas;
using Mahjong.Shared;

namespace MahjongTaleClient.SharedScripts.Components.Popups.Contents {

    [Scene]
	public class RequiredHardCurrencyToMakePurchaseComponent : IComponent {
        public int ItemPrice { get; set; }
    }
}
