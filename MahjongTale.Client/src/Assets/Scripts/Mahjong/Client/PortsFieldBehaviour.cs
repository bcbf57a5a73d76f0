/*
 * Keeps an input field and the stored port list in step. Refresh shows the saved ports, or
 * SOLID_DEFAULT_PORTS when none are saved, and each edit stores the text as typed without parsing
 * it.
 */
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
	[RequireComponent(typeof(InputField))]
	public class PortsFieldBehaviour : MonoBehaviour, IRefreshable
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
				ClientNetworkManager.SERVER_PORTS, ClientNetworkManager.SOLID_DEFAULT_PORTS);
		}

		public void OnValueChange()
		{
			var newPortsValue = GetComponent<InputField>().text;
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, newPortsValue);
		}
	}
}
