/*
 * Keeps an input field and the stored player id in step. Refresh shows the saved id, or 1 when
 * none is saved, and each edit stores the typed number.
 */
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
	[RequireComponent(typeof(InputField))]
	public class PlayerIdFieldBehaviour : MonoBehaviour, IRefreshable
	{
		private void Start()
		{
			Pools.scene.CreateEntity()
				.IsDeveloperRefreshable(true)
				.AddRefreshable(this);
		}

		public void Refresh()
		{
			GetComponent<InputField>().text = PlayerPrefs.GetInt(
				ClientNetworkManager.PLAYER_ID, 1).ToString("0");
		}

		public void OnValueChange()
		{
			var parsedPlayerId = 1;
			bool successfullyParsed = int.TryParse(GetComponent<InputField>().text, out parsedPlayerId);
			// Text that does not parse leaves the stored id as it was.
			if (!successfullyParsed)
			{
				return;
			}

			// A value below MIN_PLAYER_ID is raised to it. For example, typing -5 stores
			// MIN_PLAYER_ID, but the field keeps showing -5 until the next Refresh.
			if (parsedPlayerId < ClientNetworkManager.MIN_PLAYER_ID)
			{
				parsedPlayerId = ClientNetworkManager.MIN_PLAYER_ID;
			}

			PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, parsedPlayerId);
		}
	}
}
