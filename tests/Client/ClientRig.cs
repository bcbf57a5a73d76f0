using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DG.Tweening;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient;
using MahjongTaleClient.Network;
using Pelsara.StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MahjongTale.Tests.Client
{
    // The client as the boot scene starts it (ClientStartBehaviour, ClientNetworkManager, the prefabs creator), the
    // stand-in game server on loopback, and the frame loop, advanced by the test. Each rig starts from an empty world.
    public sealed class ClientRig : IDisposable
    {
        public readonly GameServer Server;
        public readonly PrefabsComponent Prefabs = new PrefabsComponent { InGameWindows = new PrefabsComponent.InGameWindowsPrefabs() };
        // The boot scene's settings on the start behaviour: blank sounds, a store link, nicknames of 3 to 6 letters.
        public readonly SoundsComponent Sounds = new SoundsComponent { OnboardingOpening = new SoundInfo() };
        public readonly AppDetailsComponent AppDetails = new AppDetailsComponent { CurrentStoreLink = "store-link" };
        public readonly NicknameSettingsComponent NicknameSettings = new NicknameSettingsComponent { customLength = new NicknameLengthSettings { Min = 3, Max = 6 } };
        public ClientNetworkManager NetworkManager { get; private set; }
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> ServerLog = new System.Collections.Concurrent.ConcurrentQueue<string>();

        /// <summary>
        /// Runs once per test process. PlayerPrefs then reads and writes a fresh temporary file,
        /// never the file in the user's home folder.
        /// </summary>
        static ClientRig()
        {
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "mahjongtale-tests-" + Guid.NewGuid() + ".prefs"));
        }

        /// <summary>
        /// Starts from a reset world and empty prefs, so no host, ports or player id saved by an
        /// earlier rig is seen. Without a server, Server stays null and Boot leaves the sign-in URL
        /// as it is.
        /// </summary>
        public ClientRig(bool withServer = true)
        {
            ResetWorld();
            PlayerPrefs.DeleteAll();
            Debug.isDebugBuild = true;
            if (withServer)
            {
                Server = new GameServer(ServerLog.Enqueue);
                // Two free loopback ports: the first for the WebSocket and the sign-in endpoint,
                // the second where the server's `retry` command sends clients.
                Server.Start(FreePort(), FreePort());
            }
        }

        // The boot scene: the start behaviour and the network manager on one object, the prefabs creator on another.
        public ClientRig Boot()
        {
            // Unity sets serialized fields before Awake: the creator is added while inactive, then activated.
            var prefabsCreator = new GameObject("Prefabs");
            prefabsCreator.SetActive(false);
            prefabsCreator.AddComponent<PrefabsEntityCreatorBehaviour>().prefabs = Prefabs;
            prefabsCreator.SetActive(true);
            var client = new GameObject("Client");
            client.SetActive(false);
            var start = client.AddComponent<ClientStartBehaviour>();
            start.sounds = Sounds;
            start.appDetails = AppDetails;
            start.nicknameSettings = NicknameSettings;
            NetworkManager = client.AddComponent<ClientNetworkManager>();
            // Two reconnect attempts a second apart. A test that must get through a longer drop
            // raises ReconnectAttempts.
            NetworkManager.ReconnectAttempts = 2;
            NetworkManager.ReconnectIntervalsSeconds = 1;
            client.SetActive(true);
            if (Server != null) Pools.persistent.localConfig.Config.Auth.ApiUrl = "http://127.0.0.1:" + Server.Port;
            // The first Step runs the Start messages of the boot scene's scripts.
            Frame();
            return this;
        }

        // A prefab as Unity loads it: a root with the behaviour, its serialized fields set by the caller.
        public static T Prefab<T>(Action<T, GameObject> wire = null) where T : MonoBehaviour
        {
            var root = new GameObject(typeof(T).Name);
            FrameLoop.MarkAsPrefab(root);
            var behaviour = root.AddComponent<T>();
            if (wire != null) wire(behaviour, root);
            return behaviour;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        public void Frame(int count = 1)
        {
            // Each frame is 0.1 s of game time, so Frame(60) moves the clock 6 s.
            for (var i = 0; i < count; i++) FrameLoop.Step(0.1f);
        }

        // Frames of frameSeconds each (0: the game's clock stands still) until the condition holds.
        public void RunUntil(Func<bool> condition, string what, double seconds = 15, float frameSeconds = 0.05f)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline) Assert.Fail("Timed out waiting for " + what + "\nserver:\n" + string.Join("\n", ServerLog));
                FrameLoop.Step(frameSeconds);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Tests compare these counts exactly, so a line logged twice fails an expected count of 1.
        /// </summary>
        public int Logged(string fragment)
        {
            return ServerLog.Count(line => line.Contains(fragment));
        }

        public void Dispose()
        {
            // Disconnects while the server is still up, waits for it and runs a few frames, and
            // only then stops the server.
            if (NetworkManager != null && NetworkManager.IsConnected)
            {
                NetworkManager.Disconnect();
                RunUntil(() => !NetworkManager.IsConnected, "the client to disconnect");
                Frame(3);
            }

            if (Server != null) Server.Stop();
            ResetWorld();
        }

        /// <summary>
        /// The frame loop, tweens, pools and ad flag are static and outlive a rig. This is also why
        /// the assembly runs its tests one at a time.
        /// </summary>
        private static void ResetWorld()
        {
            DOTween.KillAll();
            AdvertisementPlayingSystem.AdServiceAvailable = false;
            FrameLoop.DestroyAll();
            Pools.persistent.DestroyAllEntities();
            Pools.scene.DestroyAllEntities();
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port. The listener is stopped so the server
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
