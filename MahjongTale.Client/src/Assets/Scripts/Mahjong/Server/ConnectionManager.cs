/*
 * Puts a ClientNetworkManager behind the IConnectionManager interface. Sending, connection state
 * and disconnecting are all passed straight to the one manager given to the constructor.
 */
using Mahjong.Shared;
using MahjongTaleClient.Network;
using MahjongTaleLogic.Communication.Pelsara;
using System;

namespace Mahjong.Server
{
	public class ConnectionManager : IConnectionManager
	{
		private readonly ClientNetworkManager _clientNetworkManager;

		public ConnectionManager(ClientNetworkManager clientNetworkManager)
		{
			_clientNetworkManager = clientNetworkManager;
		}

		/// <summary>
		/// The id is the manager's hash code, so two wrappers around the same manager report the
		/// same ConnectionId.
		/// </summary>
		public int ConnectionId { get { return _clientNetworkManager.GetHashCode(); } }

		public bool IsConnected { get { return _clientNetworkManager.IsConnected; } }

		public void SendMessage(IPelsaraMessage message, bool requireConfirmation = false, Action<IPelsaraMessage> responseCallback = null)
		{
			_clientNetworkManager.SendLogicMessage(message, requireConfirmation, responseCallback);
		}

		public void Disconnect()
		{
			_clientNetworkManager.Disconnect();
		}
	}
}
