using Entitas;

namespace MahjongTaleClient.SharedScripts.Systems.Network
{
	// Sends the queued MessageToSend entities through their connection manager (the connector resends those that ask
	// for confirmation until the server acknowledges them), and is done with them. While the connection is down they
	// stay pending, and go when ResendPendingMessages replaces them after the reconnect.
	public class MessageSendingSystem : ReactiveSystem
	{
		public MessageSendingSystem()
			: base(Pools.persistent, Matcher.AllOf(PersistentMatcher.MessageToSend, PersistentMatcher.ConnectionManager))
		{
		}

		protected override void Execute(Entity entity)
		{
			var connectionManager = entity.connectionManager.manager;
			// Returning leaves the entity pending, and it is not collected again until its
			// components are replaced after a reconnect.
			if (!connectionManager.IsConnected)
			{
				return;
			}

			connectionManager.SendMessage(entity.messageToSend.message, entity.isRequiringReceiptAcknowledgment);
			// Destroyed as soon as it is handed to the connection manager, so this system sends
			// each entity once.
			Pools.persistent.DestroyEntity(entity);
		}
	}
}
