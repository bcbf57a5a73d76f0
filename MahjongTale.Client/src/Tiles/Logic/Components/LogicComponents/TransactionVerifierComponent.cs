/*
 * Component with no pool attribute holding one long transaction id value.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Server {

	[PersistentAttribute]
	public class TransactionVerifierComponent : IComponent {
		
		public long transactionInternalId;
	}
}
