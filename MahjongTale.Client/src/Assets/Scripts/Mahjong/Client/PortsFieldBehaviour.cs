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
				"MahjongPELSARA_ServerPorts", "17000");
		}

		public void OnValueChange()
		{
			var newPortsValue = GetComponent<InputField>().text;
			PlayerPrefs.SetString("MahjongPELSARA_ServerPorts", newPortsValue);
		}
	}
}
