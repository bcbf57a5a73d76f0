using Mahjong.Client;
using MahjongTaleClient.Network;
using UnityEngine;
using Xunit;

namespace MahjongTale.Tests.Client
{
    public class ConnectionTests
    {
        [Fact]
        public void Job10_ConnectsAsDevelopmentBuild()
        {
            using (var rig = new ClientRig().Boot())
            {
                PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, "127.0.0.1");
                PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, rig.Server.Port.ToString());
                PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, 5);

                new GameObject("Connect").AddComponent<ConnectButtonBehaviour>().OnClick();

                rig.RunUntil(() => rig.NetworkManager.FullyInitialized, "full initialization");
                Assert.Equal(1, rig.Logged("<- Access user 5 gamestate 5 location '' session 'backdoor-session' group 1"));
                Assert.Equal(1, rig.Logged("connection/init_connection/1 {\"ClientVersion\":\"1.0.0\""));
                Assert.True(Pools.persistent.hasGlobalConfig);
            }
        }
    }
}
