using Entitas;
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mahjong.Client
{
	/// <summary>
	/// Add this component to a button GameObject and invoke this component's 
	/// <see cref="OnClick"/> to connect with solid server
	/// </summary>
	public class AutoLoginSolidButtonBehaviour : MonoBehaviour
	{
		public void OnClick()
		{
			var clientNetworkManagerEntity = Pools.persistent.GetGroup(
					Matcher.AllOf(PersistentMatcher.ClientNetworkManager, PersistentMatcher.IPAddress))
					.GetSingleEntity();
			// Passing true selects the solid server connection, while the plain connect button
			// passes false.
			ClientConnectionUtility.InitiateConnectionToServer(true);
		}
	}
}
