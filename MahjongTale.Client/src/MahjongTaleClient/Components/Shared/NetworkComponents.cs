/*
 * Persistent-pool components for networking and analytics. AnalyticsEvent, ConnectionManager and
 * MessageToSend carry data; the rest are empty flags.
 */
using Entitas;
using MahjongTaleLogic.Communication.Pelsara;

namespace Mahjong.Shared {

	[PersistentAttribute]
	public class AnalyticsEventComponent : IComponent {
		public EventName name;
		public EventCategory category;
		/// <summary>
		/// Extra data sent with the analytics event along with its name and category.
		/// </summary>
		public AnalyticsParameters parameters;
	}

	[PersistentAttribute]
	public class ConnectionManagerComponent : IComponent {
		/// <summary>
		/// The connection manager is held as an IConnectionManager, so any implementation can be
		/// placed here.
		/// </summary>
		public IConnectionManager manager;
	}

	[PersistentAttribute]
	public class ConnectionTerminatedComponent : IComponent { }

	[PersistentAttribute]
	public class ExperienceUpdateMessageComponent : IComponent { }

	[PersistentAttribute]
	public class InGameMessageComponent : IComponent { }

	[PersistentAttribute]
	public class InvokingCallbackOnReplyComponent : IComponent { }

	[PersistentAttribute]
	public class LastCommandTimeTicksComponent : IComponent { }

	[PersistentAttribute]
	public class MessageToSendComponent : IComponent {
		/// <summary>
		/// Any IPelsaraMessage, kept until it is sent.
		/// </summary>
		public IPelsaraMessage message;
		/// <summary>
		/// Tick count recorded when the message was queued; comparing it with the current ticks
		/// gives how long the message has waited.
		/// </summary>
		public long timeTicksWhenMessageWasAdded;
	}

	[PersistentAttribute]
	public class RequiringReceiptAcknowledgmentComponent : IComponent { }

	[PersistentAttribute]
	public class RewardPointsUpdateMessageComponent : IComponent { }
}
