/*
 * Bridges the game's Entitas pools and the Pelsara connector for one persistent client connection.
 * Start keeps a single instance alive across scenes and begins a once-per-second watchdog over the
 * connecting overlay. Configure must then build the connector before Connect, SendLogicMessage or
 * Disconnect are used. Connect can authenticate over HTTP to obtain host, ports, player id and
 * session before opening the connection, and each connect or reconnect refreshes the
 * ConnectionManager entity, sends a full initialization or a short reconnect message, and replays
 * pending outgoing messages. Incoming payloads are mapped to types by id, deserialized, and routed
 * through a reflection-built table to private HandleMessage overloads, most of which store the
 * message on a new persistent entity for other systems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DG.Tweening;
using Entitas;
using Fabric.Crashlytics;
using JetBrains.Annotations;
using Mahjong.Client;
using Mahjong.Server;
using Mahjong.Shared;
using MahjongTaleClient.Configuration;
using MahjongTaleClient.SharedScripts.Components.Network;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Messages;
using MahjongTaleLogic.Communication.Messages.Gameplay.Debug;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Messages.Gamestate.Content;
using MahjongTaleLogic.Communication.Messages.Gamestate.Player;
using MahjongTaleLogic.Communication.Messages.Gamestate.Progress;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;
using MahjongTaleLogic.Communication.Pelsara;
using Newtonsoft.Json;
using Pelsara.Connector;
using SharedScripts.Components.GlobalConfig;
using UnityEngine;
using UnityScripts.Extensions;
using UnityScripts.Logic;
using UnityScripts.Logic.Network;
using Debug = UnityEngine.Debug;

namespace MahjongTaleClient.Network {
    public class ClientNetworkManager : MonoBehaviour {
        public const int MIN_PLAYER_ID = 1;
        public const string SOLID_DEFAULT_HOST = "game-server.example";
        public const string SOLID_DEFAULT_PORTS = "17000";
        /// <summary>
        /// PlayerPrefs keys that Configure reads in developer builds to override host, ports and
        /// player id.
        /// </summary>
        public const string SERVER_HOST = "MahjongPELSARA_ServerHost";
        public const string SERVER_PORTS = "MahjongPELSARA_ServerPorts";
        public const string PLAYER_ID = "MahjongPELSARA_PlayerId";
        /// <summary>
        /// Delay in seconds before Connect is retried, either after a connection error during
        /// startup or after an authorization error whose text is not valid JSON.
        /// </summary>
        private const float CONNECTION_ATTEMPTS_INTERVAL = 5f;

        /// <summary>
        /// Maps a message type to a delegate that invokes the matching private HandleMessage
        /// overload; filled once by ConfigureMessageHandlers and looked up by the exact type the
        /// catalog returns.
        /// </summary>
        private readonly IDictionary<Type, Action<object>> _messageHandlers =
            new Dictionary<Type, Action<object>>();

        /// <summary>
        /// Resolves incoming message ids to their types; HandleOnLogicMessageReceived treats a null
        /// result as an unknown message.
        /// </summary>
        private readonly MessageCatalog _messageCatalog = MessageCatalog.Build();
        private PelsaraConnector _pelsaraConnector;

        /// <summary>
        /// Comes from the auth response under auto login, or from PlayerPrefs in developer builds,
        /// where -1 marks a missing key.
        /// </summary>
        private int _playerId;
        /// <summary>
        /// Consecutive watchdog ticks that saw the connector Closed while the connecting overlay
        /// was up; reset whenever a tick sees any other status.
        /// </summary>
        private int _connectingOverlayOnClosedConnectionChecksCount;
        private const int CONNECTING_OVERLAY_ON_CLOSED_CONNECTION_CHECKS_LIMIT = 5;
        /// <summary>
        /// When the watchdog first saw the overlay up although the connection was live and no
        /// response was pending; null while no such sighting is in progress.
        /// </summary>
        private DateTime? _unnecessaryConnectingWindowSpottedTime;

        public bool VerboseConnectorLogs;
        public bool BreakConnectionOnPingTimeout;
        private float _inactivityTimeoutSeconds = 10f;

        /// <summary>
        /// Set by the Reconnecting event or a repeated Configure and cleared in HandleOnConnect; it
        /// selects the reconnect path on Connected, the Closed log text and the delayed overlay in
        /// Connect.
        /// </summary>
        private bool _tryingToReconnect;

        /// <summary>
        /// Persistent-pool entity registering this instance; its presence is what makes later
        /// instances destroy themselves in Start.
        /// </summary>
        private Entity _networkManagerEntity;

        public bool LogPelsaraConnectorOutput = true;
        public bool LogLogicMessages = true;

        /// <summary>
        /// Copied into the connector when Configure creates it, and again by OnValidate while it
        /// exists.
        /// </summary>
        public int ReconnectAttempts = 4;
        public int ReconnectIntervalsSeconds = 4;

        public string LoggingPrefix = "[MAHJONGTALE][PELSARA_CONNECTOR] ";

        public string Host { get; private set; }
        public string Ports { get; private set; }

        public bool FullyInitialized { get; private set; }

        /// <summary>
        /// Setting this also pushes the new timeout into a live connector, so it applies without
        /// rebuilding; before Configure only the backing field changes, and it is picked up when
        /// the connector is created.
        /// </summary>
        public float InactivityTimeoutSeconds {
            get { return _inactivityTimeoutSeconds; }
            set {
                _inactivityTimeoutSeconds = value;
                if (_pelsaraConnector != null) _pelsaraConnector.InactivityTimeout = TimeSpan.FromSeconds(value);
            }
        }

        /// <summary>
        /// Reports false until Configure has created the connector.
        /// </summary>
        public bool IsConnected {
            get {
                if (_pelsaraConnector == null) return false;
                return _pelsaraConnector.IsConnected;
            }
        }

        /// <summary>
        /// Turned on in Start for non-developer builds; decides whether ConnectCoroutine
        /// authenticates over HTTP or uses the backdoor session from local config.
        /// </summary>
        public bool UseAutoLogin { get; set; }

        /// <summary>
        /// Session and group passed to the connector; ConnectCoroutine fills them from the auth
        /// response or, without auto login, from local config with group 1.
        /// </summary>
        private string _sessionId;
        private int _groupId;

        /// <summary>
        /// Uses the persistent pool as a singleton registry: the first instance registers itself in
        /// a ClientNetworkManager entity and survives scene loads, while any later copy, for
        /// example one in a scene loaded a second time, destroys its own game object.
        /// </summary>
        private void Start() {
            if (Pools.persistent.IsGroupEmpty(PersistentMatcher.ClientNetworkManager)) {
                _networkManagerEntity = Pools.persistent.CreateEntity()
                    .AddClientNetworkManager(this);

                // The handler table has to exist before any message can arrive, so it is built
                // here rather than in Configure.
                ConfigureMessageHandlers();
                DontDestroyOnLoad(this);

                // Non-developer builds mark the entity with the local IP and a connected flag and
                // switch to auto login; developer builds leave UseAutoLogin as it was set.
                if (!ClientConnectionUtility.IsDeveloperBuild()) {
                    _networkManagerEntity.AddIPAddress(ClientConnectionUtility.GetLocalIpAddress())
                        .IsConnected(true);
                    UseAutoLogin = true;
                }

                // The watchdog runs for the lifetime of the app through the shared coroutine
                // runner.
                Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(
                    CheckConnectivityStatusCoroutine(), false
                );
            } else {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Ticks once per real-time second, unaffected by time scale, and acts only while the
        /// connecting overlay exists and the connector has been created. It closes an overlay that
        /// lingers over a live, idle connection, and swaps it for the disconnected window when the
        /// connector stays Closed.
        /// </summary>
        private IEnumerator CheckConnectivityStatusCoroutine() {
            while (true) {
                if (Pools.scene.isConnectingWindow && _pelsaraConnector != null) {
                    var areWeWaitingForResponse = Pools.persistent.GetGroup(PersistentMatcher.WaitingForServerResponse).count > 0;

                    // A first sighting only records the time and ends the tick early, so the
                    // Closed counter is not touched on that tick.
                    if (IsConnected && !areWeWaitingForResponse && _unnecessaryConnectingWindowSpottedTime == null) {
                        // Cannot destroy connecting window right away because it may already be in process of destroying.
                        // Hence need to check for a spot of time for a few times in a row.
                        _unnecessaryConnectingWindowSpottedTime = DateTime.Now;
                        yield return new WaitForSecondsRealtime(1);
                        continue;
                    }

                    // The overlay is closed only once the live, idle state has lasted longer than
                    // the connector's inactivity timeout; with the default 10 s that is roughly
                    // eleven ticks after the first sighting.
                    if (IsConnected && !areWeWaitingForResponse && _unnecessaryConnectingWindowSpottedTime != null &&
                        DateTime.Now - _unnecessaryConnectingWindowSpottedTime.Value > _pelsaraConnector.InactivityTimeout) {
                        _unnecessaryConnectingWindowSpottedTime = null;
                        ConnectionUtility.CloseConnectingWindow();
                    }

                    if (_pelsaraConnector.ConnectionStatus == PelsaraConnectionStatus.Closed) {
                        _connectingOverlayOnClosedConnectionChecksCount += 1;
                    } else {
                        _connectingOverlayOnClosedConnectionChecksCount = 0;
                    }

                    // With a limit of 5 the disconnected window opens on the sixth consecutive
                    // Closed tick, about six seconds after the connection closed under the
                    // overlay, and the counter starts over.
                    if (_connectingOverlayOnClosedConnectionChecksCount > CONNECTING_OVERLAY_ON_CLOSED_CONNECTION_CHECKS_LIMIT) {
                        _unnecessaryConnectingWindowSpottedTime = null;
                        ConnectionUtility.CloseNetworkErrorWindow();
                        ConnectionUtility.OpenDisconnectedWindow();
                        _connectingOverlayOnClosedConnectionChecksCount = 0;
                    }
                } else {
                    // Clearing the sighting when the overlay is gone means a new overlay needs a
                    // fresh full timeout before the watchdog closes it.
                    _unnecessaryConnectingWindowSpottedTime = null;
                }

                yield return new WaitForSecondsRealtime(1);
            }
        }

        /// <summary>
        /// Registers every non-public instance method taking exactly one parameter assignable to
        /// IPelsaraMessage, keyed by that parameter type. Handlers are reached only through this
        /// reflection, which is why they carry UsedImplicitly; a new message type needs a private
        /// overload taking exactly its concrete type, or incoming messages of that type are dropped
        /// with a warning.
        /// </summary>
        private void ConfigureMessageHandlers() {
            var methods = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var method in methods) {
                var parameterInfos = method.GetParameters();
                if (parameterInfos.Length != 1 ||
                    !typeof(IPelsaraMessage).IsAssignableFrom(parameterInfos[0].ParameterType)) continue;
                // Since C# 5 each foreach iteration has its own copy of the loop variable, so
                // every entry invokes its own method.
                _messageHandlers[parameterInfos[0].ParameterType] = message => {
                    method.Invoke(this, new[] { message });
                };
            }
        }

        /// <summary>
        /// Must run before Connect. In developer builds it reloads host, ports and player id from
        /// PlayerPrefs on every call, leaving null or -1 when a key is missing. A second call keeps
        /// the existing connector and its subscriptions and only marks the next Connected event as
        /// a reconnect; inspector settings reach a live connector through OnValidate and
        /// InactivityTimeoutSeconds instead.
        /// </summary>
        public void Configure() {
            if (ClientConnectionUtility.IsDeveloperBuild()) {
                Host = PlayerPrefs.HasKey(SERVER_HOST) ? PlayerPrefs.GetString(SERVER_HOST) : null;
                Ports = PlayerPrefs.HasKey(SERVER_PORTS) ? PlayerPrefs.GetString(SERVER_PORTS) : null;
                _playerId = PlayerPrefs.HasKey(PLAYER_ID) ? PlayerPrefs.GetInt(PLAYER_ID) : -1;
            }

            if (_pelsaraConnector != null) {
                _tryingToReconnect = true;
                return;
            }

            // Connector callbacks are wrapped by UnityMainThreadDispatcher.Enqueue, so the
            // handlers below are queued to that dispatcher rather than run at the point the
            // connector raises them.
            _pelsaraConnector = new PelsaraConnector(new UnityPlatformIntegration()) {
                CallbacksInvocationWrapper = UnityMainThreadDispatcher.Enqueue,
                EnableLogging = LogPelsaraConnectorOutput,
                LoggingPrefix = LoggingPrefix,
                ReconnectAttempts = ReconnectAttempts,
                ReconnectInterval = TimeSpan.FromSeconds(ReconnectIntervalsSeconds),
                InactivityTimeout = TimeSpan.FromSeconds(InactivityTimeoutSeconds),
                Verbosity = VerboseConnectorLogs ? LoggingLevel.Verbose : LoggingLevel.Normal,
                BreakConnectionOnPingTimeout = BreakConnectionOnPingTimeout
            };

            _pelsaraConnector.LogicMessageReceived += HandleOnLogicMessageReceived;
            // Passing the flag lets a Connected event that follows a repeated Configure or a
            // Reconnecting event take the reconnect path in HandleOnConnect.
            _pelsaraConnector.Connected += (sender, args) => { HandleOnConnect(_tryingToReconnect); };
            _pelsaraConnector.Reconnected += (sender, args) => {
                LogPelsaraConnectorMessage("Successfully reconnected!");
                HandleOnConnect(true);
            };
            // Once initialization has completed, errors surface as the disconnected window; before
            // that the client keeps retrying Connect every five seconds, with the delay ignoring
            // time scale.
            _pelsaraConnector.ConnectionError += (sender, args) => {
                LogPelsaraConnectorMessage($"Error reported: {args.Error}. Exception: {args.Exception}");

                if (FullyInitialized) {
                    ConnectionUtility.CloseNetworkErrorWindow();
                    ConnectionUtility.OpenDisconnectedWindow();
                } else {
                    LogPelsaraConnectorMessage("Error occured while game was connecting to server. Retrying in " + CONNECTION_ATTEMPTS_INTERVAL + "s...");
                    DOVirtual.DelayedCall(CONNECTION_ATTEMPTS_INTERVAL, Connect, true);
                }
            };
            // A closed connection shows the disconnected window with its reconnect button enabled;
            // the log text depends on whether a reconnect was underway.
            _pelsaraConnector.Closed += (sender, args) => {
                ConnectionUtility.CloseNetworkErrorWindow();
                ConnectionUtility.OpenDisconnectedWindow();
                ConnectionUtility.EnableReconnectButton();
                if (_tryingToReconnect)
                    LogPelsaraConnectorMessage("Reconnection failed because of timeout...");
                else
                    LogPelsaraConnectorMessage("Disconnected from server! Reason: " + args.Reason);
            };
            // The flag set here makes the next Connected event count as a reconnect and makes
            // Connect show the connecting window if still offline after a second.
            _pelsaraConnector.Reconnecting += (sender, args) => {
                _tryingToReconnect = true;
                LogPelsaraConnectorMessage("Lost connection, trying to reconnect...");
                ConnectionUtility.OpenConnectingWindow();
            };
        }

        private void LogPelsaraConnectorMessage(string message) {
            if (!LogPelsaraConnectorOutput) return;
            Debug.Log(LoggingPrefix + message);
        }

        private void LogPelsaraLogicMessage(string message) {
            if (!LogLogicMessages) return;
            Debug.Log(LoggingPrefix + "[LOGIC_MESSAGE]" + message);
        }

        /// <summary>
        /// Requires the connector from Configure and a message type marked with
        /// PelsaraMessageAttribute; First throws InvalidOperationException when the attribute is
        /// absent. The attribute supplies the wire id, the body is JSON using the shared
        /// Json.Settings, and requireConfirmation and responseCallback go to the connector
        /// unchanged.
        /// </summary>
        public void SendLogicMessage(IPelsaraMessage message, bool requireConfirmation = false, Action<IPelsaraMessage> responseCallback = null) {
            var attr = (PelsaraMessageAttribute)message.GetType()
                .GetCustomAttributes(typeof(PelsaraMessageAttribute), false).First();
            var json = JsonConvert.SerializeObject(
                message,
                Json.Settings
            );

            var messageId = attr.MessageId;
            LogPelsaraLogicMessage("===> Logic message: " + messageId + " ||| " + json);

            _pelsaraConnector.SendMessage(messageId, json, requireConfirmation, responseCallback);
        }

        /// <summary>
        /// Drops a payload when the catalog has no type for its id or no HandleMessage overload
        /// takes that exact type, logging a warning in each case; otherwise it deserializes with
        /// the same settings used for sending and invokes the handler.
        /// </summary>
        private void HandleOnLogicMessageReceived(object sender, LogicMessageReceivedEventArgs e) {
            LogPelsaraLogicMessage("<=== Logic message: " + e.MessageId + " ||| " + e.Payload);
            var type = _messageCatalog[e.MessageId];

            if (type == null) {
                Debug.LogWarning("Received unknown message from server.");
                return;
            }

            if (!_messageHandlers.TryGetValue(type, out var handler)) {
                Debug.LogWarning("No handler available to process message. " + type);
                return;
            }

            var message = JsonConvert.DeserializeObject(e.Payload, type, Json.Settings);
            handler.Invoke(message);
        }

        /// <summary>
        /// Runs for first connects and reconnects alike. Each call builds a new ConnectionManager
        /// and puts it on the single entity tagged ConnectionManager and ConnectionToServer,
        /// creating that entity the first time. Only a reconnect after
        /// InitializationCompletedMessage sends the short ReconnectMessage; any earlier connect,
        /// reconnects included, repeats the full InitializeConnectionMessage handshake.
        /// </summary>
        private void HandleOnConnect(bool isReconnect = false) {
            _tryingToReconnect = false;
            ConnectionUtility.CloseConnectingWindow();
            ConnectionUtility.CloseNetworkErrorWindow();
            var connectionManager = new ConnectionManager(this);
            var connectionGroup = Pools.persistent.GetGroup(
                Matcher.AllOf(PersistentMatcher.ConnectionManager, PersistentMatcher.ConnectionToServer)
            );
            if (connectionGroup.count == 0) {
                Pools.persistent.CreateEntity()
                    .AddConnectionManager(connectionManager)
                    .IsConnectionToServer(true);
            } else {
                var connectionEntity = connectionGroup.GetSingleEntity();
                connectionEntity.ReplaceConnectionManager(connectionManager);
            }

            if (isReconnect && FullyInitialized) {
                ClientConnectionUtility.SendMessageToServer(new ReconnectMessage(), false, 0L);
            } else {
                Crashlytics.Log("Connection initialized as #" + _playerId);

                // UseDevAssets from local config, when set, overrides the build-type flag reported
                // to the server.
                var initializationMessage = new InitializeConnectionMessage {
                    ClientVersion = new Version(Application.version),
                    OperatingSystem = AssetsUtility.GetClientSystemType(),
                    AffiliateId = AnalyticsUtility.GetCurrentAffiliateId(),
                    ResolutionType = AssetsUtility.GetClientDeviceResolutionType(),
                    UnityVersion = Application.unityVersion,
                    IsDevelopmentBuild = Pools.persistent.localConfig.Config.UseDevAssets ?? ClientConnectionUtility.IsDeveloperBuild()
                };

                ClientConnectionUtility.SendMessageToServer(initializationMessage, true);
            }

            // Replay starts after the handshake message has been issued, and the coroutine itself
            // waits one frame before touching pending messages.
            Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(
                ResendPendingMessages(), false
            );
        }

        private static IEnumerator ResendPendingMessages() {
            // On reconnect, send again all of the MessageToSend components that didn't get the reply from the server.
            // We could attach OnEntityRemoved listener to acknowledge reply and remove MessageToSend component, but
            // it would create some additional memory overhead, so I figure it is better to just iterate
            // and resend again.
            yield return null;
            // Sorting by the original timestamps makes the fresh timestamps keep the original
            // order, and replacing both components, even with the entity's own manager, raises the
            // Entitas replace events that systems watching these components observe.
            var pendingMessages = Pools.persistent
                .GetGroup(Matcher.AllOf(PersistentMatcher.MessageToSend))
                .GetEntities()
                .OrderBy(e => e.messageToSend.timeTicksWhenMessageWasAdded);

            foreach (var entity in pendingMessages) {
                entity.ReplaceMessageToSend(entity.messageToSend.message, DateTime.Now.Ticks)
                    .ReplaceConnectionManager(entity.connectionManager.manager);
            }
        }

        /// <summary>
        /// During a reconnect the connecting window opens only if the connector is still offline
        /// one second later, so quick reconnects show no overlay; the actual work runs in
        /// ConnectCoroutine on the shared runner.
        /// </summary>
        public void Connect() {
            if (_tryingToReconnect) {
                DOVirtual.DelayedCall(1f, () => {
                    if (_pelsaraConnector.IsConnected) return;
                    ConnectionUtility.OpenConnectingWindow();
                }, true);
            }
            Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(
                ConnectCoroutine(), false
            );
        }

        private static byte[] ConvertObjectToJsonPayloadBytes(object instance) {
            var jsonString = JsonConvert.SerializeObject(instance, Json.Settings);
            return Encoding.UTF8.GetBytes(jsonString);
        }

        /// <summary>
        /// Waits for local config because the auth URL and the backdoor session both live there.
        /// With auto login it posts the affiliate id, device identifier and client version as JSON,
        /// and on an HTTP error hands off to HandleAuthorizationError without ever calling the
        /// connector. Without auto login it uses host, ports and player id as Configure left them.
        /// </summary>
        private IEnumerator ConnectCoroutine() {
            yield return new WaitUntil(() => Pools.persistent.hasLocalConfig);

            if (UseAutoLogin) {
                var affiliateId = AnalyticsUtility.GetCurrentAffiliateId();
                var installationId = SystemInfo.deviceUniqueIdentifier;
                var clientVersion = new Version(Application.version);
                var payloadBytes = ConvertObjectToJsonPayloadBytes(new {
                    affiliateId,
                    installationId,
                    clientVersion
                });
                var headers = new Dictionary<string, string> {
                    {"Content-Type", "application/json"}
                };

                // WWW sends a POST because a body is supplied.
                using (var request = new WWW(Pools.persistent.localConfig.Config.Auth.ApiUrl + "/auth/installationId/", payloadBytes, headers)) {
                    yield return request;
                    if (!string.IsNullOrEmpty(request.error)) {
                        HandleAuthorizationError(request.error);
                        yield break;
                    }

                    HandleSuccessfulAuthorization(request);
                }
            } else {
                _sessionId = Pools.persistent.localConfig.Config.Auth.BackdoorSessionId;
                _groupId = 1;
            }

            // Expects exactly one entity holding both CurrentPlayer and PlayerId; its id is
            // updated before the connection opens.
            var playerEntity = Pools.persistent.GetGroup(
                    Matcher.AllOf(PersistentMatcher.CurrentPlayer, PersistentMatcher.PlayerId))
                .GetSingleEntity();
            playerEntity.ReplacePlayerId((uint)_playerId);

            _pelsaraConnector.Connect(Host, Ports, _playerId, _playerId, _groupId, _sessionId, false);
        }

        /// <summary>
        /// Overwrites the host, ports and player id that Configure read, so auto login wins over
        /// PlayerPrefs. Convert.ToInt32 turns a null group id into 0 and throws FormatException for
        /// non-numeric text.
        /// </summary>
        private void HandleSuccessfulAuthorization(WWW request) {
            var response = JsonConvert.DeserializeObject<PelsaraAuthResponse>(request.text);
            Host = response.Host;
            Ports = response.Ports;
            _playerId = response.UserId;
            _sessionId = response.Sid;
            _groupId = Convert.ToInt32(response.GroupId);
        }

        /// <summary>
        /// Chooses the window from the error text: a leading code starting with 5, a maintenance
        /// countdown, or a JSON status of "error". JSON matching none of these shows nothing and
        /// schedules no retry, while text that cannot be parsed as JSON retries Connect after five
        /// seconds.
        /// </summary>
        private void HandleAuthorizationError(string errorResponseText) {
            Debug.LogError("pelsara-user-auth error: " + errorResponseText);

            // Attached only to the auth-failed windows, tagging them as network errors; the
            // maintenance window does not get it.
            var additionalComponents = new List<Eppy.Tuple<int, IComponent>> {
                new Eppy.Tuple<int, IComponent>(SceneComponentIds.NetworkError, new NetworkErrorComponent())
            };

            // Matches text that starts with a three-digit code beginning with 5 followed by a
            // space, such as "503 Service Unavailable".
            var isAffiliateBanned = Regex.IsMatch(errorResponseText, @"^5\d{2} ");

            if (isAffiliateBanned) {
                Pools.scene.CreateEntity()
                    .IsWindowCreating(true)
                    .AddTranslationKey("IDS_AUTH_FAILED")
                    .AddWindowType(WindowType.Error)
                    .AddAdditionalComponents(additionalComponents);
                return;
            }

            try {
                var authError = JsonConvert.DeserializeObject<PelsaraAuthError>(errorResponseText);
                if (authError.MaintenanceSecondsLeft != null) {
                    // Rounds the remaining time up to whole 20-minute steps: 1500 s is 25 min, 25
                    // / 20 = 1.25, ceiling 2, shown as 40; exactly 1200 s shows 20 and 0 s shows
                    // 0.
                    var maintenanceMinutesLeft = Math.Ceiling(authError.MaintenanceSecondsLeft.Value / 60.0 / 20) * 20;
                    Pools.scene.CreateEntity()
                        .IsWindowCreating(true)
                        .AddTranslationKey("IDS_MAINTENANCE")
                        .AddParameters(new object[] {maintenanceMinutesLeft})
                        .AddWindowType(WindowType.Error);
                    return;
                }

                if (authError.Status == "error") {
                    Crashlytics.Log(authError.Error);
                    Pools.scene.CreateEntity()
                        .IsWindowCreating(true)
                        .AddTranslationKey("IDS_AUTH_FAILED")
                        .AddWindowType(WindowType.Error)
                        .AddAdditionalComponents(additionalComponents);
                }
            } catch (JsonException) {
                // JsonReaderException derives from JsonException, so text that is not JSON at all
                // lands here.
                LogPelsaraConnectorMessage("Error occured while authenticating client. Retrying in " + CONNECTION_ATTEMPTS_INTERVAL + "s...");
                DOVirtual.DelayedCall(CONNECTION_ATTEMPTS_INTERVAL, Connect, true);
            }
        }

        /// <summary>
        /// Requires the connector from Configure; the disconnect reason is empty.
        /// </summary>
        public void Disconnect() {
            _pelsaraConnector.Disconnect(string.Empty);
        }

        /// <summary>
        /// True until the first PlayerProgress has been stored, which is how the castle progress
        /// handler tells the initial load from later updates.
        /// </summary>
        private bool ShouldUpdateCurrentRoom() {
            return Pools.persistent.IsGroupEmpty(PersistentMatcher.PlayerProgress);
        }

        /// <summary>
        /// Unity calls this in the editor when inspector values change; it mirrors them into a live
        /// connector, while before Configure the connector picks them up on creation.
        /// </summary>
        private void OnValidate() {
            if (_pelsaraConnector != null) {
                _pelsaraConnector.EnableLogging = LogPelsaraConnectorOutput;
                _pelsaraConnector.Verbosity = VerboseConnectorLogs ? LoggingLevel.Verbose : LoggingLevel.Normal;
                _pelsaraConnector.BreakConnectionOnPingTimeout = BreakConnectionOnPingTimeout;
                _pelsaraConnector.ReconnectAttempts = ReconnectAttempts;
                _pelsaraConnector.ReconnectInterval = TimeSpan.FromSeconds(ReconnectIntervalsSeconds);
                _pelsaraConnector.InactivityTimeout = TimeSpan.FromSeconds(InactivityTimeoutSeconds);
                _pelsaraConnector.LoggingPrefix = LoggingPrefix;
            }
        }

        /// <summary>
        /// Like most handlers below, it stores the message on a new persistent entity for other
        /// systems to consume; some also flag the entity with IsReceivingServerResponse.
        /// </summary>
        [UsedImplicitly]
        private void HandleMessage(ClientUpgradeRequiredMessage message) {
            Pools.persistent.CreateEntity()
                .AddClientUpgradeRequiredMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(ClientRedirectRequiredMessage message) {
            Pools.persistent.CreateEntity()
                .AddClientRedirectRequiredMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(SynchronizeServerTimeMessage message) {
            Pools.persistent.CreateEntity()
                .AddSynchronizeServerTimeMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(InventoryUpdateMessage message) {
            Pools.persistent.CreateEntity()
                .AddInventoryUpdateMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(DownloadAssetBundlesMessage message) {
            Pools.persistent.CreateEntity()
                .AddDownloadAssetBundlesMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(InitializationStartedMessage message) {
            // Makes sure a GlobalConfig entity exists, with defaults if needed, before the started
            // message reaches other systems.
            SaveNewGlobalConfig(GetGlobalConfigComponent());

            Pools.persistent.CreateEntity()
                .AddInitializationStartedMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(SetCollectionsPricesMessage message) {
            Pools.persistent.CreateEntity()
                .AddSetCollectionsPricesMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(InitializationCompletedMessage message) {
            // Switches HandleOnConnect to the short reconnect path and makes connection errors
            // show the disconnected window instead of retrying; nothing here resets it.
            FullyInitialized = true;
        }

        [UsedImplicitly]
        private void HandleMessage(ProfileUpdateMessage message) {
            Pools.persistent.CreateEntity()
                .AddProfileUpdateMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(PlayersCollectionsMessage message) {
            Pools.persistent.CreateEntity()
                .AddPlayersCollectionsMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(TranslationsUpdateResponse message) {
            Pools.persistent.CreateEntity()
                .AddTranslationsUpdateResponse(message);
        }

        [UsedImplicitly]
        private void HandleMessage(GachaRewardMessage message) {
            Pools.persistent.CreateEntity()
                .AddGachaRewardMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(ShopConfigurationMessage message) {
            Pools.persistent.CreateEntity()
                .AddShopConfigurationMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(UseInGameRecoveryMessage message) {
            Pools.persistent.CreateEntity()
                .AddUseInGameRecoveryMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(ConfirmResourceExchangeMessage message) {
            Pools.persistent.CreateEntity()
                .AddConfirmResourceExchangeMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(PlayerPowerUpsMigrationMessage message) {
            Pools.persistent.CreateEntity()
                .AddPlayerPowerUpsMigrationMessage(message);
        }

        [UsedImplicitly]
        private void HandleMessage(ConfirmCollectionItemUnlockedMessage message) {
            Pools.persistent.CreateEntity()
                .AddConfirmCollectionItemUnlockedMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(ConfirmTransactionCompletedMessage message) {
            Pools.persistent.CreateEntity()
                .AddConfirmTransactionCompletedMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(UpdateCastleConfigMessage message) {
            // Edits the current global config, or a freshly created default one, and then replaces
            // the component so the change is announced.
            var globalConfig = GetGlobalConfigComponent();
            globalConfig.castleConfig = message.CastleConfiguration;
            SaveNewGlobalConfig(globalConfig);
        }

        [UsedImplicitly]
        private void HandleMessage(UpdatePowerUpsPricesMessage message) {
            var globalConfig = GetGlobalConfigComponent();
            globalConfig.InGamePowerUpsPrices = message.Prices;
            SaveNewGlobalConfig(globalConfig);
        }

        /// <summary>
        /// Returns the pool's existing component, which callers mutate in place, or builds defaults
        /// with zero refill seconds, an empty castle configuration and an empty price table and
        /// adds them on a new entity.
        /// </summary>
        private static GlobalConfigComponent GetGlobalConfigComponent() {
            if (Pools.persistent.hasGlobalConfig) {
                return Pools.persistent.globalConfig;
            }

            var globalConfig = new GlobalConfigComponent {
                SecondsToRefillEnergyPoint = default(int),
                castleConfig = new MahjongTaleLogic.Communication.Models.GlobalConfig.CastleConfiguration(),
                InGamePowerUpsPrices = new Dictionary<PowerUpType, int>()
            };

            Pools.persistent.CreateEntity()
                .AddComponent(PersistentComponentIds.GlobalConfig, globalConfig);

            return globalConfig;
        }

        /// <summary>
        /// Replaces the component on the existing GlobalConfig entity, or creates one when the pool
        /// has none.
        /// </summary>
        private static void SaveNewGlobalConfig(GlobalConfigComponent globalConfig) {
            var entity = Pools.persistent.globalConfigEntity;

            if (entity != null) {
                entity.ReplaceComponent(PersistentComponentIds.GlobalConfig, globalConfig);
            }
            else {
                Pools.persistent.CreateEntity()
                    .AddComponent(PersistentComponentIds.GlobalConfig, globalConfig);
            }
        }

        [UsedImplicitly]
        private void HandleMessage(UseInGamePowerUpMessage message) {
            Pools.persistent.CreateEntity()
                .AddUseInGamePowerUpMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(PayoutMissionResultMessage message) {
            // Server sends back this message more than once sometimes. Preventing adding more than one message.
            if (!Pools.persistent.IsGroupEmpty(PersistentMatcher.PayoutMissionResult))
                return;

            // The message goes to both the persistent and the scene pool, while the duplicate
            // check above looks only at the persistent pool.
            Pools.persistent.CreateEntity()
                .AddPayoutMissionResult(message)
                .IsReceivingServerResponse(true);
            Pools.scene.CreateEntity()
                .AddPayoutMissionResult(message);
        }

        [UsedImplicitly]
        private void HandleMessage(UpdateCastleProgressMessage message) {
            var entity = Pools.persistent.GetGroup(PersistentMatcher.CurrentPlayer).GetSingleEntity();
            // The first-load check has to run before ReplacePlayerProgress, since that call is
            // what makes the PlayerProgress group non-empty.
            var shouldUpdateCurrentRoom = ShouldUpdateCurrentRoom();
            entity.ReplacePlayerProgress(message.CastleProgress);

            // We should find the unlocked spot in the room so when player enters the game in first screen there
            // will be ball for him to play, instead of being redirected to another level not having a spot to play.
            if (shouldUpdateCurrentRoom) {
                // Picks the first Unlocked spot in the current room, so states Completed,
                // Unlocked, Locked give spot 1; if none is unlocked the current spot is left
                // unchanged, while the current room is set either way.
                int currentRoomId = ProgressUtility.GetCurrentRoomId();
                for (int currentSpotIndex = 0;
                    currentSpotIndex < message.CastleProgress.Rooms[currentRoomId].Spots.Count;
                    currentSpotIndex++) {
                    if (ProgressUtility.GetSpotState(currentRoomId, currentSpotIndex) == SpotState.Unlocked) {
                        entity.ReplaceCurrentSpot(currentSpotIndex);
                        break;
                    }
                }

                entity.ReplaceCurrentRoom(currentRoomId);
            }
        }

        [UsedImplicitly]
        private void HandleMessage(LoadClientMissionMessage message) {
            Pools.persistent.CreateEntity()
                .AddLoadClientMissionMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(EnergyRefillMessage message) {
            // This entity carries no message component, only the response flag; the analytics
            // event reads the energyRefillPrice component, which must already exist in the
            // persistent pool.
            Pools.persistent.CreateEntity().IsReceivingServerResponse(true);

            var parameters = new AnalyticsParameters {
                { "Action", "buy" },
                { "Price", Pools.persistent.energyRefillPrice.price }
            };

            Pools.persistent.CreateEntity().AddAnalyticsEvent(
                EventName.heart_prompt,
                EventCategory.shop,
                parameters
            );
        }

        [UsedImplicitly]
        private void HandleMessage(CompleteGachaPurchaseMessage message) {
            Pools.persistent.CreateEntity()
                .AddCompleteGachaPurchaseMessage(message)
                .IsReceivingServerResponse(true);

            // A failed purchase is still stored for other systems above; failure is only
            // additionally logged.
            if (!message.IsSuccess) {
                Crashlytics.Log("Failed to complete gacha purchase. Most probably desynchronized state!");
            }
        }

        [UsedImplicitly]
        private void HandleMessage(ClientConfigMessage message) {
            // Replaces the pool's unique component, so only the latest client config is kept; the
            // gacha overview handler below works the same way.
            Pools.persistent.ReplaceClientConfig(message.ClientConfig);
        }

        [UsedImplicitly]
        private void HandleMessage(PowerUpPackClaimedMessage message) {
            Pools.persistent.CreateEntity()
                .AddPowerUpsPackClaimedMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(PowerUpPackBoughtMessage message) {
            Pools.persistent.CreateEntity()
                .AddPowerUpsPackBoughtMessage(message)
                .IsReceivingServerResponse(true);
        }

        [UsedImplicitly]
        private void HandleMessage(SetGachaContentOverviewMessage message) {
            Pools.persistent.ReplaceGachaContentOverview(message.GachaContentOverviews);
        }

        /// <summary>
        /// Adapter through which the connector schedules work and writes logs.
        /// </summary>
        private class UnityPlatformIntegration : IPlatformIntegration {
            /// <summary>
            /// Delays run through DOTween with time scale ignored; with no delay the action runs
            /// synchronously on the calling thread.
            /// </summary>
            public void ExecuteAsync(Action action, TimeSpan? delay = null) {
                if (delay != null)
                    DOVirtual.DelayedCall((float)delay.Value.TotalSeconds, () => {
                        action();
                    }, true);
                else
                    action();
            }

            /// <summary>
            /// Calls the action right away and again after each real-time interval, stopping as
            /// soon as it returns false.
            /// </summary>
            private IEnumerator LoopedCoroutine(Func<bool> action, TimeSpan interval) {
                while (action()) yield return new WaitForSecondsRealtime((float)interval.TotalSeconds);
            }

            public void ExecuteLoopedAsync(TimeSpan interval, Func<bool> coroutine) {
                var coroutineEnumerator = LoopedCoroutine(coroutine, interval);
                // Only the coroutine start is queued to the dispatcher, so the first call of the
                // looped action happens when the runner starts it.
                UnityMainThreadDispatcher.Enqueue(() => {
                    Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(coroutineEnumerator, false);
                });
            }

            public void Log(string message) {
                Debug.Log(message);
            }
        }

        /// <summary>
        /// Json.NET matches Status and Error to "status" and "error" case-insensitively; only
        /// seconds_left needs an explicit name.
        /// </summary>
        private class PelsaraAuthError {
            public string Status { get; set; }
            public string Error { get; set; }

            [JsonProperty("seconds_left")]
            public int? MaintenanceSecondsLeft { get; set; }
        }

        /// <summary>
        /// HandleSuccessfulAuthorization reads Host, Ports, UserId, Sid and GroupId from this
        /// response.
        /// </summary>
        public class PelsaraAuthResponse {

            [JsonProperty("abtests")]
            public PelsaraAuthAbTest[] AbTests { get; set; }

            [JsonProperty("affiliate_id")]
            public int AffiliateId { get; set; }

            [JsonProperty("country_code")]
            public string CountryCode { get; set; }

            [JsonProperty("display_name")]
            public string DisplayName { get; set; }

            [JsonProperty("first_login_timestamp")]
            public int FirstLoginTimestamp { get; set; }

            [JsonProperty("group_id")]
            public string GroupId { get; set; }

            [JsonProperty("host")]
            public string Host { get; set; }

            [JsonProperty("ip")]
            public string Ip { get; set; }

            [JsonProperty("last_login_timestamp")]
            public int LastLoginTimestamp { get; set; }

            [JsonProperty("ports")]
            public string Ports { get; set; }

            [JsonProperty("profile_url")]
            public object ProfileUrl { get; set; }

            [JsonProperty("sessions_count")]
            public int SessionsCount { get; set; }

            [JsonProperty("sid")]
            public string Sid { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("user_id")]
            public int UserId { get; set; }

            [JsonProperty("user_uid")]
            public string UserUid { get; set; }
        }

        public class PelsaraAuthAbTest {

            /// <summary>
            /// The hyphenated key cannot be a C# identifier, so it is mapped explicitly.
            /// </summary>
            [JsonProperty("ab-test")]
            public string AbTest { get; set; }

            [JsonProperty("group")]
            public string Group { get; set; }

            [JsonProperty("payload")]
            public string Payload { get; set; }
        }
    }
}
