/*
 * Connection-lost window. The scene pool's isConnectingWindow flag follows its visibility: it is
 * set on Initialize and restore, and cleared on hide and destroy. Each Initialize also logs a
 * connection-lost analytics event. The reconnect button is shown on request, and clicking it sets
 * the persistent reconnect flag.
 */
using Entitas;
using JetBrains.Annotations;
using Mahjong.Shared;
using MahjongTaleClient.SharedScripts.Systems.UserInterface;
using UnityEngine;

namespace UnityScripts.Popups.Contents
{
	public class ConnectingWindowBehaviour : MonoBehaviour, IWindowController
	{
		[SerializeField] private GameObject _reconnectButton;
		
		public void Initialize(Entity creatingEntity)
		{
			Pools.scene.isConnectingWindow = true;
			Pools.persistent.CreateEntity().AddAnalyticsEvent(EventName.connection_lost, EventCategory.debug, new AnalyticsParameters());
		}

		public void OnHide()
		{
			Pools.scene.isConnectingWindow = false;
		}

		/// <summary>
		/// Clears the flag again so that destroying the window without hiding it first does not
		/// leave the flag set.
		/// </summary>
		private void OnDestroy()
		{
			Pools.scene.isConnectingWindow = false;
		}

		public void OnRestore()
		{
			Pools.scene.isConnectingWindow = true;
		}

		public void EnableReconnectButton()
		{
			_reconnectButton.SetActive(true);
		}

		[UsedImplicitly]
		public void TryReconnect()
		{
			Pools.persistent.isReconnect = true;
		}
	}
}
