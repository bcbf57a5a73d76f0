/*
 * Resets the stored connection settings to the default host, the default port list and player id
 * 1. It then clears and sets the developer-refreshable flag on every scene entity that has it, so
 * the bound input fields show the new values.
 */
using System;
using MahjongTaleClient.Network;
using UnityEngine;
using Random = System.Random;


namespace Mahjong.Client
{
	public class DefaultServerSettingsButtonBehaviour : MonoBehaviour
	{
		public void OnClick()
		{
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, "gameserver.example");
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, ClientNetworkManager.SOLID_DEFAULT_PORTS);
			PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, 1);
			var refreshables = Pools.scene.GetGroup(SceneMatcher.DeveloperRefreshable).GetEntities();

			// NOTE Toggle component to make Unity update its value
			foreach (var refreshable in refreshables)
			{
				refreshable.IsDeveloperRefreshable(false);
				refreshable.IsDeveloperRefreshable(true);
			}
		}
	}
}
