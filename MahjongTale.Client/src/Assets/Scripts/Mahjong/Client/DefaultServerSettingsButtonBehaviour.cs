using System;
using UnityEngine;
using Random = System.Random;


namespace Mahjong.Client
{
	public class DefaultServerSettingsButtonBehaviour : MonoBehaviour
	{
		public void OnClick()
		{
			PlayerPrefs.SetString("MahjongPELSARA_ServerHost", "gameserver.example");
			PlayerPrefs.SetString("MahjongPELSARA_ServerPorts", "17000");
			PlayerPrefs.SetInt("MahjongPELSARA_PlayerId", 1);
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
