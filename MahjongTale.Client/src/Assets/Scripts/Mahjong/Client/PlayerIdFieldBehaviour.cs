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
				"MahjongPELSARA_PlayerId", 1).ToString("0");
		}

		public void OnValueChange()
		{
			var parsedPlayerId = 1;
			bool successfullyParsed = int.TryParse(GetComponent<InputField>().text, out parsedPlayerId);
			if (!successfullyParsed)
			{
				return;
			}

			if (parsedPlayerId < 1)
			{
				parsedPlayerId = 1;
			}

			PlayerPrefs.SetInt("MahjongPELSARA_PlayerId", parsedPlayerId);
		}
	}
}
