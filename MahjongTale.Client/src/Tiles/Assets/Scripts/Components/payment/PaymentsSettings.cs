/*
 * Component with no pool attribute that stores one payments URL string, without validating it.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[PersistentAttribute]
	public class PaymentsSettings : IComponent {
		public string paymentsURL;
	}
}
