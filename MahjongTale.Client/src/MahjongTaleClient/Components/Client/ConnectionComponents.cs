/*
 * Connection and login state in the persistent pool. Two components carry data, the network
 * manager and an IP address; the rest are flags that an entity has or lacks.
 */
using Entitas;
using MahjongTaleClient.Network;

namespace Mahjong.Client {

	[PersistentAttribute]
	public class AppLaunchParametersComponent : IComponent { }

	[PersistentAttribute]
	public class ClientConnectionSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class ClientNetworkManagerComponent : IComponent {
		/// <summary>
		/// Holds a reference, so every reader reaches the same manager object the entity was given.
		/// </summary>
		public ClientNetworkManager manager;
	}

	[PersistentAttribute]
	public class ConnectedComponent : IComponent { }

	[PersistentAttribute]
	public class ConnectionToServerComponent : IComponent { }

	[PersistentAttribute]
	public class CorrectAppVersionComponent : IComponent { }

	[PersistentAttribute]
	public class FirstTimeLoginComponent : IComponent { }

	[PersistentAttribute]
	public class HashKeyComponent : IComponent { }

	[PersistentAttribute]
	public class IPAddressComponent : IComponent {
		/// <summary>
		/// Kept as plain text; nothing here checks its format.
		/// </summary>
		public string value;
	}

	[PersistentAttribute]
	public class LoginProgressComponent : IComponent { }

	[PersistentAttribute]
	public class ReceivingServerResponseComponent : IComponent { }

	[PersistentAttribute]
	public class RestoringGameStateComponent : IComponent { }

	[PersistentAttribute]
	public class SynchronizingProgressComponent : IComponent { }

	[PersistentAttribute]
	public class WrongAppVersionComponent : IComponent { }
}
