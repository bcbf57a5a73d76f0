/*
 * Static helpers over the persistent pool. An outgoing message becomes an entity that
 * MessageSendingSystem sends through the connection manager the entity carries. Connecting and
 * reconnecting both go through the single ClientNetworkManager entity. The connection entity is
 * the one that holds both ConnectionManager and ConnectionToServer.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Entitas;
using MahjongTaleClient.Network;
using MahjongTaleLogic.Communication.Pelsara;
using Mahjong.Shared;
using UnityEngine;

namespace Mahjong.Client
{
	public static class ClientConnectionUtility
	{
		/// <summary>
		/// Marks "stamp with the current time". DateTime ticks are never negative, so this value
		/// cannot clash with a real time.
		/// </summary>
		private const long TIME_TICKS_OF_NOW = -1;

		public static bool IsDeveloperBuild()
		{
			return Debug.isDebugBuild;
		}

		public static bool IsConnectedToServer()
		{
			var connectionEntity = GetConnectionEntity();
			return connectionEntity != null && connectionEntity.connectionManager.manager.IsConnected;
		}

		public static string GetLocalIpAddress()
		{
			// Takes the first IPv4 address of any interface that is up and not loopback. If none
			// qualifies, for example when only loopback is up, the result is 127.0.0.1.
			var address = NetworkInterface.GetAllNetworkInterfaces()
				.Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up
					&& networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				.SelectMany(networkInterface => networkInterface.GetIPProperties().UnicastAddresses)
				.Select(unicastAddress => unicastAddress.Address)
				.FirstOrDefault(ipAddress => ipAddress.AddressFamily == AddressFamily.InterNetwork);

			return address != null ? address.ToString() : "127.0.0.1";
		}

		public static void InitiateConnectionToServer(bool useAutoLogin)
		{
			var clientNetworkManager = GetClientNetworkManager();
			clientNetworkManager.UseAutoLogin = useAutoLogin;
			clientNetworkManager.Configure();
			clientNetworkManager.Connect();
		}

		// Connects again: the network manager, already configured, reconnects and then resends the pending messages.
		public static void PerformReconnect()
		{
			var clientNetworkManager = GetClientNetworkManager();
			clientNetworkManager.Configure();
			clientNetworkManager.Connect();
		}

		// Queues the message for the sending system, which sends it through the connection manager it carries.
		// The ticks order the pending messages when they are resent: 0 puts a message before all the others.
		public static void SendMessageToServer(IPelsaraMessage message, bool requireConfirmation = false,
			long timeTicksWhenMessageWasAdded = TIME_TICKS_OF_NOW)
		{
			var connectionEntity = GetConnectionEntity();
			// Without a connection entity the message is lost, whether or not confirmation was
			// asked for. Nothing queues it for later.
			if (connectionEntity == null)
			{
				Debug.LogWarning("Not connected to server, message dropped: " + message.GetType().Name);
				return;
			}

			if (timeTicksWhenMessageWasAdded == TIME_TICKS_OF_NOW)
			{
				timeTicksWhenMessageWasAdded = DateTime.Now.Ticks;
			}

			// The entity joins MessageSendingSystem's group only once AddConnectionManager runs.
			// The acknowledgment flag added after it is still seen, because the system reads the
			// flag when it executes, not when it collects the entity.
			var messageEntity = Pools.persistent.CreateEntity()
				.ReplaceMessageToSend(message, timeTicksWhenMessageWasAdded)
				.AddConnectionManager(connectionEntity.connectionManager.manager);

			if (requireConfirmation)
			{
				messageEntity.AddComponent(PersistentComponentIds.RequiringReceiptAcknowledgment,
					new RequiringReceiptAcknowledgmentComponent());
			}
		}

		private static Entity GetConnectionEntity()
		{
			return Pools.persistent.GetGroup(
					Matcher.AllOf(PersistentMatcher.ConnectionManager, PersistentMatcher.ConnectionToServer))
				.GetSingleEntity();
		}

		private static ClientNetworkManager GetClientNetworkManager()
		{
			// Expects the entity to exist. If there is none, the null result throws on the next
			// line.
			var entity = Pools.persistent.GetGroup(PersistentMatcher.ClientNetworkManager).GetSingleEntity();
			return entity.clientNetworkManager.manager;
		}
	}
}
