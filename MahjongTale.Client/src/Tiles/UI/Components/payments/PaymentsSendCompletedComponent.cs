/*
 * Component with no pool attribute recording a success flag and a transaction id string.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[PersistentAttribute]
	public class PaymentsSendCompletedComponent : IComponent {
		public bool Succeeded;
		public string TransactionId;
	}
}
