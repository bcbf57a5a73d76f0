using Entitas;
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mahjong.Client
{
	/// <summary>
	/// Add this component to a button GameObject and invoke this component's 
	/// <see cref="OnClick"/> to connect with server
	/// </summary>
	public class ConnectButtonBehaviour : MonoBehaviour
	{
		public void OnClick()
		{
			// False selects the regular server connection, unlike the auto-login button.
			ClientConnectionUtility.InitiateConnectionToServer(false);
		}
	}
}
