/*
 * Keeps an input field and the stored server host in step. Start registers the behaviour on a
 * developer-refreshable scene entity, and Refresh loads the saved host or the default host. Each
 * edit writes the raw text back to PlayerPrefs without checking it.
 */
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
	[RequireComponent(typeof(InputField))]
	public class HostFieldBehaviour : MonoBehaviour, IRefreshable
	{
		private void Start()
		{
			Pools.scene.CreateEntity()
				.IsDeveloperRefreshable(true)
				.AddRefreshable(this);
		}

		public void Refresh()
		{
			GetComponent<InputField>().text = PlayerPrefs.GetString(
				ClientNetworkManager.SERVER_HOST, "gameserver.example");
		}

		public void OnValueChange()
		{
			var newHostValue = GetComponent<InputField>().text;
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, newHostValue);
		}
	}
}
