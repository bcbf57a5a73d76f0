/*
 * Maintains a client connection to a PELSARA server over a WebSocketSharp socket and exchanges
 * framed protocol messages with it. Opening the socket starts a handshake: the connector sends an
 * init message, answers the server's Accept with an access message, and becomes connected when
 * RegistrationEnd arrives. Game-logic messages can be wrapped in GUID envelopes that are
 * acknowledged, de-duplicated and resent by a one-second loop. A second one-second loop sends
 * pings and detects silence. A status state machine (Connecting, Connected, TestingConnection,
 * Reconnecting, Redirecting, Closed) is driven by socket close events and a one-shot after-close
 * callback, and every public event is raised through CallbacksInvocationWrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using MahjongTaleLogic.Communication;
using MahjongTaleLogic.Communication.Messages;
using MahjongTaleLogic.Communication.Pelsara;
using MahjongTaleLogic.Communication.Pelsara.Exceptions;
using Newtonsoft.Json;
using WebSocketSharp;
using CloseStatusCode = WebSocketSharp.CloseStatusCode;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;
using Object = System.Object;


namespace Pelsara.Connector
{
    /// <summary>
    /// Implements IPelsaraConnector. Socket callbacks, the two platform loops and public calls all
    /// share the fields below, and only the acknowledgment dictionaries and the raw byte queue are
    /// guarded by locks.
    /// </summary>
    public class PelsaraConnector : IPelsaraConnector
    {
        /// <summary>
        /// Reference point for GetPosixTimestamp, which counts whole seconds from here for envelope
        /// timing.
        /// </summary>
        private readonly DateTime _posixEpoch = new DateTime(1970, 1, 1);
        /// <summary>
        /// Turns protocol messages into bytes for sending and pulls complete messages back out of
        /// the incoming byte queue.
        /// </summary>
        private readonly PelsaraProtocolMessageProcessor _messageProcessor = new PelsaraProtocolMessageProcessor();
        /// <summary>
        /// One-shot action run by OnSocketClosed in place of its normal status handling. It is set
        /// just before a deliberate CloseAsync for redirects, connection tests and stale-socket
        /// reconnects.
        /// </summary>
        private Action _afterSocketClosedCallback = null;
        private string _host;
        /// <summary>
        /// Parsed from a comma-separated list. Only the first entry is used for the socket address
        /// and the access message.
        /// </summary>
        private int[] _ports;
        private int _userId;
        /// <summary>
        /// Is 0 when connecting by location id; _locationId is "" when connecting by gamestate id.
        /// </summary>
        private int _gamestateId;
        private string _locationId;
        private int _groupId;
        /// <summary>
        /// Set to true by every received message and cleared when a connection test or reconnect
        /// consumes it. An open socket counts as healthy only if traffic arrived since the last
        /// check.
        /// </summary>
        private bool _assumeOnceOpenConnectionIsHealthy;
        private string _sessionId;
        private WebSocket _socket;
        private bool _useSecureSocket;
        private string _protocolCode;
        /// <summary>
        /// UTC ticks of the last decoded protocol message. PingCoroutine compares it against both
        /// intervals below.
        /// </summary>
        private long _lastMessageReceivedTicks;
        /// <summary>
        /// Silence longer than this makes PingCoroutine send a ping. It is the whole-second square
        /// root of the timeout.
        /// </summary>
        private long _pingingIntervalTicks;
        /// <summary>
        /// Silence longer than this makes PingCoroutine start a reconnection when
        /// BreakConnectionOnPingTimeout is set.
        /// </summary>
        private long _timeoutTicks;
        /// <summary>
        /// Attempts left in the current reconnection round. StartReconnection loads it from
        /// ReconnectAttempts, and each ConnectAsync issued by Reconnect decrements it.
        /// </summary>
        private long _pendingReconnects;
        /// <summary>
        /// Outgoing envelopes awaiting an ack or a reply, keyed by envelope id. This dictionary is
        /// also the lock object for _receivedEnvelopesTimestamps.
        /// </summary>
        private readonly IDictionary<Guid, PendingAckInfo> _pendingAcknowledgments = new Dictionary<Guid, PendingAckInfo>();
        /// <summary>
        /// Ids of envelopes already handled, with their POSIX second of arrival. They are used to
        /// drop duplicates and are purged after 60 seconds by ResendingCoroutine.
        /// </summary>
        private readonly IDictionary<Guid, long> _receivedEnvelopesTimestamps = new Dictionary<Guid, long>();
        /// <summary>
        /// Bytes received but not yet decoded. Because a WebSocket frame need not hold exactly one
        /// protocol message, everything is appended here and decoded in a loop.
        /// </summary>
        private readonly List<byte> _rawMessagesQueue = new List<byte>();
        private readonly MessageCatalog _messageCatalog = MessageCatalog.Build();
        private PelsaraConnectionStatus _connectionStatus = PelsaraConnectionStatus.Closed;
        /// <summary>
        /// Reads the message id from the PelsaraMessageAttribute on the envelope type. First()
        /// throws during construction if the attribute is absent.
        /// </summary>
        private readonly string _envelopeMessageId = typeof(PelsaraMessageEnvelope).GetCustomAttributes(typeof(PelsaraMessageAttribute), true)
                                                                               .OfType<PelsaraMessageAttribute>()
                                                                               .First()
                                                                               .MessageId;

        /// <summary>
        /// Same reflection lookup for the acknowledgment type, whose id marks incoming and outgoing
        /// acks.
        /// </summary>
        private readonly string _envelopeAcknowledgmentMessageId = typeof(PelsaraMessageEnvelopeAcknowledgment).GetCustomAttributes(typeof(PelsaraMessageAttribute), true)
                                                                                                           .OfType<PelsaraMessageAttribute>()
                                                                                                           .First()
                                                                                                           .MessageId;

        //-----------------------------------------

        /// <summary>
        /// An <see cref="Action"/> wrapping the <see cref="Connected"/> event.
        ///
        /// Allows the caller to control the thread that the said event gets raised on. Defaults to raising the event from
        /// inside the underlying WebSocket object's thread. Has to support one empty argument. If one is not provided, defaults to ```action => action.Invoke()```
        /// </summary>
        public Action<Action> CallbacksInvocationWrapper { get; set; } = action => action.Invoke();

        /// <summary>
        /// Number of reconnect attempts before connection is considered broken and connection lost is emitted
        /// </summary>
        public int ReconnectAttempts { get; set; } = 5;

        /// <summary>
        /// The time interval between reconnect attempts
        /// </summary>
        public TimeSpan ReconnectInterval { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>
        /// Specifies whether any logging to console should occur. Defaults to <value>true</value>
        /// </summary>
        public bool EnableLogging { get; set; } = true;

        /// <summary>
        /// Specifies the verbosity of logged information. Does not affect the log entries.
        /// </summary>
        public LoggingLevel Verbosity { get; set; } = LoggingLevel.Normal;

        /// <summary>
        /// Optional prefix that gets prepended to every logged information entry.
        /// </summary>
        public string LoggingPrefix { get; set; } = "";

        /// <summary>
        /// Specifies whether connector should attempt a reconnect on ping timeout (as a sign of network issue).
        /// Defaults to <value>true</value>
        /// </summary>
        public bool BreakConnectionOnPingTimeout { get; set; } = true;

        /// <summary>
        /// Specifies whether, in case of a dropped connection, a connection test will be performed before reconnect is attempted
        /// </summary>
        public bool EnableConnectionTesting { get; set; } = true;

        /// <summary>
        /// Specifies inactivity timeout period that is to be requested from remote party.
        /// Remote party can still dispute the hereby set value
        /// </summary>
        public TimeSpan InactivityTimeout
        {
            // Holds the value last set locally or by the server's SetSocketInactivityTimeout,
            // truncated to whole seconds.
            get => TimeSpan.FromTicks(_timeoutTicks);
            set
            {
                // Recomputes both the timeout and the ping interval before anything is sent.
                ComputeTimeoutIntervalsFromMilliseconds((ulong) value.TotalMilliseconds);

                // If connected, send the command right away
                if (IsConnected)
                {
                    // Before registration ends IsConnected is false, so nothing is sent here.
                    // ProcessConnectionEstablishedState sends the value once the connection
                    // completes.
                    SendPelsaraMessageAsync(PelsaraProtocol.BuildSetSocketTimeoutMessage(InactivityTimeout));
                }
            }
        }

        /// <summary>
        /// An <see cref="IPlatformIntegration"/> instance requested during the construction
        /// </summary>
        public IPlatformIntegration PlatformIntegration { get; }

        /// <summary>
        /// Creates a closed connector. The background loops start right away and run for the life
        /// of the instance, doing nothing useful until Connect is called.
        /// </summary>
        public PelsaraConnector(IPlatformIntegration platformIntegration)
        {
            // Assigned first because the InactivityTimeout setter logs through
            // PlatformIntegration.
            PlatformIntegration = platformIntegration;
            
            // Gives a 10 s timeout and a 3 s ping interval, since floor(sqrt(10)) is 3. No message
            // is sent because the status is still Closed.
            InactivityTimeout = TimeSpan.FromSeconds(10);

            // Loops do not check for a socket; PingCoroutine returns early until the status is
            // Connected.
            PlatformIntegration.ExecuteLoopedAsync(TimeSpan.FromSeconds(1), PingCoroutine);
            PlatformIntegration.ExecuteLoopedAsync(TimeSpan.FromSeconds(1), ResendingCoroutine);
        }

        /// <summary>
        /// Called each second under the acknowledgment lock. It drops finished envelopes, purges
        /// old received ids, and resends every pending envelope not already emitted in the current
        /// second.
        /// </summary>
        private bool ResendingCoroutine()
        {
            // Whole seconds, so all comparisons below are at one-second resolution.
            long currentTimestamp = GetPosixTimestamp();

            lock (_pendingAcknowledgments)
            {
                // An entry is finished when it was acknowledged, or when it has a reply and the
                // last reply is more than 2 seconds old.
                Guid[] acknowledgedEnvelopes = _pendingAcknowledgments.Where(kv => kv.Value.MessageAcknowledged || (kv.Value.ResponsesReceived > 0 && currentTimestamp - kv.Value.LastResponseReceivedTimestamp > 2))
                                                                      .Select(kv => kv.Key)
                                                                      .ToArray();
                // Received ids older than 60 seconds are forgotten, so a duplicate arriving later
                // would be handled again.
                Guid[] envelopesToDismiss = _receivedEnvelopesTimestamps.Where(kv => currentTimestamp - kv.Value > 60)
                                                                        .Select(kv => kv.Key)
                                                                        .ToArray();

                // Ids are collected into arrays first because a Dictionary cannot be modified
                // while it is being enumerated.
                foreach (var guid in acknowledgedEnvelopes)
                {
                    LogMessage($"Assuming {guid} was properly processed as it's acknowledged or at least one answer arrived. Removing from pending list.", LoggingLevel.Verbose);
                    _pendingAcknowledgments.Remove(guid);
                }

                foreach (var guid in envelopesToDismiss)
                {
                    _receivedEnvelopesTimestamps.Remove(guid);
                }

                // Example: an envelope sent at second 100 has LastEmissionTimestamp 100. The pass
                // at second 100 skips it, the pass at second 101 resends it and stores 101, and so
                // on each second until it is finished.
                foreach (PendingAckInfo pendingAcknowledgment in _pendingAcknowledgments.Values.Where(i => i.LastEmissionTimestamp < currentTimestamp))
                {
                    LogMessage($"Resending {pendingAcknowledgment.EnvelopeId}...", LoggingLevel.Verbose);
                    // Resends the exact bytes-to-be built in SendMessage, so the envelope id stays
                    // the same and the receiver can de-duplicate.
                    SendPelsaraMessageAsync(pendingAcknowledgment.SentMessage);
                    pendingAcknowledgment.LastEmissionTimestamp = currentTimestamp;
                }
            }

            // Every path returns true.
            return true;
        }

        /// <summary>
        /// Gamestate-based entry. The location id is sent as "".
        /// </summary>
        public void Connect(string host, string ports, int userId, int gamestateId, int groupId, string sessionId, bool useSecureSocket)
        {
            Connect(host, ports, userId, gamestateId, "", groupId, sessionId, useSecureSocket);
        }

        /// <summary>
        /// Location-based entry. The gamestate id is sent as 0.
        /// </summary>
        public void Connect(string host, string ports, int userId, string locationId, int groupId, string sessionId, bool useSecureSocket)
        {
            Connect(host, ports, userId, 0, locationId, groupId, sessionId, useSecureSocket);
        }

        /// <summary>
        /// Stores the parameters reused by every reconnect and redirect, sets Connecting, and opens
        /// the socket. A later redirect may overwrite host, ports, group and location.
        /// </summary>
        private void Connect(string host, string ports, int userId, int gamestateId, string locationId, int groupId, string sessionId, bool useSecureSocket)
        {
            _host = host;
            // Example: "9000,9001" gives [9000, 9001]. int.Parse throws on any entry that is not a
            // number, before any state change happens.
            _ports = ports.Split(',').Select(int.Parse).ToArray();
            _userId = userId;
            _gamestateId = gamestateId;
            _locationId = locationId;
            _groupId = groupId;
            _sessionId = sessionId;
            _useSecureSocket = useSecureSocket;

            // Chooses the URL scheme used for every later socket, including ones created after a
            // redirect.
            _protocolCode = _useSecureSocket ? "wss" : "ws";

            // Connecting makes a close before registration report a ConnectionError rather than a
            // reconnect.
            ConnectionStatus = PelsaraConnectionStatus.Connecting;

            EstablishConnection();
        }

        /// <summary>
        /// Builds a fresh socket for the current host and first port. It is used by Connect and,
        /// through _afterSocketClosedCallback, after a redirect.
        /// </summary>
        private void EstablishConnection()
        {
            if (_socket != null)
            {
                // Handlers are detached before closing so that the old socket's close event cannot
                // reach OnSocketClosed and disturb the new connection.
                LogMessage("Cleaning up existing socket...");

                // Cleanup socket object and connect
                _socket.OnMessage -= OnSocketMessage;
                _socket.OnOpen -= OnSocketOpen;
                _socket.OnError -= OnSocketError;
                _socket.OnClose -= OnSocketClosed;
                _socket.CloseAsync(CloseStatusCode.Normal);
                _socket = null;
            }

            var address = $"{_protocolCode}://{_host}:{_ports.First()}";

            LogMessage($"Connecting to {address} Group: {_groupId} ||| To location/gamestate {_locationId}/{_gamestateId} ||| As user {_userId} ");
            // The second argument is passed to WebSocketSharp as a requested subprotocol.
            _socket = new WebSocket(address, "pelsara.garvotia.com")
            {
                EnableRedirection = true,
                EmitOnPing = true
            };

            _socket.OnMessage += OnSocketMessage;
            _socket.OnOpen += OnSocketOpen;
            _socket.OnError += OnSocketError;
            _socket.OnClose += OnSocketClosed;
            // Returns at once; OnSocketOpen or OnSocketClosed reports the outcome.
            _socket.ConnectAsync();
        }

        /// <summary>
        /// Runs on the socket's thread for each received frame.
        /// </summary>
        private void OnSocketMessage(object sender, MessageEventArgs e)
        {
            // Append all received bytes to queue of incoming bytes to process
            _rawMessagesQueue.AddRange(e.RawData);
            LogMessage($"Received {e.RawData.Length} bytes.", LoggingLevel.Verbose);
            ProcessIncomingMessages();
        }

        /// <summary>
        /// Shared by the socket's error event. Errors are logged always but surface as
        /// ConnectionError only while not Closed, so errors after a deliberate shutdown stay
        /// silent.
        /// </summary>
        private void OnSocketError(string message, Exception exception)
        {
            LogMessage($"Socket error reported: {message}. Related exception: {exception}");

            if (ConnectionStatus != PelsaraConnectionStatus.Closed)
            {
                CallbacksInvocationWrapper(() => ConnectionError?.Invoke(this, new ConnectionErrorEventArgs(message, exception)));
            }
        }

        /// <summary>
        /// Adapts the WebSocketSharp handler signature to the method above.
        /// </summary>
        private void OnSocketError(object sender, ErrorEventArgs e) { OnSocketError(e.Message, e.Exception); }

        /// <summary>
        /// Checks whether a dropped connection needs a full reconnect. It ends in Connected, in a
        /// retest after a forced close, or in a delayed ConnectAsync whose success or failure is
        /// then handled by the handshake or OnSocketClosed.
        /// </summary>
        private void TestConnection()
        {
            ConnectionStatus = PelsaraConnectionStatus.TestingConnection;
            CallbacksInvocationWrapper(() => TestingConnection?.Invoke(this, EventArgs.Empty));

            // An open socket that has received traffic since the flag was last cleared counts as
            // healthy, and the flag is consumed so the next test needs fresh traffic.
            if (_socket.ReadyState == WebSocketState.Open && _assumeOnceOpenConnectionIsHealthy)
            {
                LogMessage("Looks like connection was not broken, and everything should be fine.", LoggingLevel.Verbose);
                _assumeOnceOpenConnectionIsHealthy = false;
                TransitionToConnectedStatus();
            }
            else if (_socket.ReadyState == WebSocketState.Open)
            {
                // set a flag to attempt to establish a connection once you receive close ack
                _afterSocketClosedCallback = TestConnection;
                // An open but silent socket is closed first. OnSocketClosed then runs
                // TestConnection again, this time taking the reconnect branch below.
                _socket.CloseAsync();
            }
            else
            {
                LogMessage("Connection was lost, let's check if it's worth bothering client...", LoggingLevel.Verbose);
                // Reconnects the same socket after 300 ms. If the handshake then reaches
                // RegistrationEnd while still TestingConnection, Reconnected is raised; if the
                // socket closes instead, OnSocketClosed calls StartReconnection.
                PlatformIntegration.ExecuteAsync(_socket.ConnectAsync, TimeSpan.FromMilliseconds(300));
            }
        }

        /// <summary>
        /// Drives most of the state machine. A pending after-close callback takes priority, and
        /// otherwise the current status decides whether to reconnect, report failure, stay quiet or
        /// report Closed.
        /// </summary>
        private void OnSocketClosed(object sender, CloseEventArgs e)
        {
            LogMessage($"Connection closed with code: {(CloseStatusCode) e.Code}", LoggingLevel.Verbose);

            if (_afterSocketClosedCallback != null)
            {
                LogMessage("Invoking callback after planned connection closing.", LoggingLevel.Verbose);

                // move the handler to the temp variable, clear it and execute it after the socket is closed
                var handler = _afterSocketClosedCallback;
                // Cleared before invoking because the handler may close the socket again and
                // install a new callback.
                _afterSocketClosedCallback = null;
                handler();
                return;
            }

            // A failed test connect escalates to StartReconnection. Because the status is already
            // TestingConnection, it skips testing and begins counted attempts.
            if (ConnectionStatus == PelsaraConnectionStatus.TestingConnection)
            {
                LogMessage("Connecting failed due to:...");
                StartReconnection();
                return;
            }

            // A close before the first registration ends the session with ConnectionError only; no
            // Closed event is raised here.
            if (ConnectionStatus == PelsaraConnectionStatus.Connecting)
            {
                CallbacksInvocationWrapper(() => ConnectionError?.Invoke(this, new ConnectionErrorEventArgs($"Connection failed with code: {e.Code}", null)));
                ConnectionStatus = PelsaraConnectionStatus.Closed;
                return;
            }

            // A close during a redirect that did not come through the callback is ignored, leaving
            // the status Redirecting.
            if (ConnectionStatus == PelsaraConnectionStatus.Redirecting)
            {
                return;
            }

            if (ConnectionStatus == PelsaraConnectionStatus.Connected)
            {
                // An unexpected drop while connected triggers a test before any reconnect
                // attempts.
                TestConnection();
            }
            else if (ConnectionStatus == PelsaraConnectionStatus.Reconnecting)
            {
                // Each failed attempt waits ReconnectInterval, 3 s by default, before the next
                // Reconnect call.
                PlatformIntegration.ExecuteAsync(Reconnect, ReconnectInterval);
            }
            else
            {
                // If neither connected nor reconnecting, then just emit connection closed and mark as closed without reconnecting
                if (ConnectionStatus == PelsaraConnectionStatus.Closed) return;

                // Covers any status the branches above did not handle. Closed returns earlier, so
                // Closed is never raised twice here.
                ConnectionStatus = PelsaraConnectionStatus.Closed;
                CallbacksInvocationWrapper(() => Closed?.Invoke(this, new ConnectionClosedEventArgs(e.Code, e.Reason)));
            }
        }

        /// <summary>
        /// The first step of the handshake for every socket, including reconnects and redirects.
        /// </summary>
        private void OnSocketOpen(object o, EventArgs eventArgs)
        {
            LogMessage("WebSocket is open. Starting handshake with PELSARA server...", LoggingLevel.Verbose);

            SendPelsaraMessageAsync(PelsaraProtocol.BuildInitConnectionMessage());
        }

        /// <summary>
        /// Encodes and queues the message. A failed send is only logged; envelopes that need acks
        /// are covered by the resend loop instead.
        /// </summary>
        private void SendPelsaraMessageAsync(PelsaraProtocolMessage message)
        {
            byte[] bytes = _messageProcessor.Process(message);
            LogMessage($"Sending message {message.Type} (size: {bytes.Length})...", LoggingLevel.Verbose);
            _socket.SendAsync(bytes, succeeded =>
                                     {
                                         if (!succeeded) LogMessage($"Failed to send message: {message.Type}!", LoggingLevel.Quiet);
                                     });
        }

        private void ProcessIncomingMessages()
        {
            // This early check runs outside the lock, as a quick exit when no bytes are queued.
            if (_rawMessagesQueue.Count == 0) return;

            lock (_rawMessagesQueue)
            {
                try
                {
                    // Decodes messages one at a time until the processor returns null. Several
                    // protocol messages in one frame are all handled in a single call.
                    PelsaraProtocolMessage message = _messageProcessor.ReadMessageFromBuffer(_rawMessagesQueue);
                    while (message != null)
                    {
                        HandleRawPelsaraMessage(message);

                        message = _messageProcessor.ReadMessageFromBuffer(_rawMessagesQueue);
                    }
                }
                catch (CorruptedMessageException e)
                {
                    // A corrupted message ends this decoding pass; bytes left in the queue are not
                    // cleared here.
                    LogMessage($"Corrupted message arrived - details: {e.Message}", LoggingLevel.Quiet);
                }
            }
        }

        /// <summary>
        /// Handles one decoded message. Any message at all counts as proof of life for the ping
        /// timeout and the connection tests.
        /// </summary>
        private void HandleRawPelsaraMessage(PelsaraProtocolMessage message)
        {
            LogMessage($"<----- raw pelsara message: {message.Type}", LoggingLevel.Verbose);
            _lastMessageReceivedTicks = DateTime.UtcNow.Ticks;
            _assumeOnceOpenConnectionIsHealthy = true;

            switch (message.Type)
            {
                // A client-initiated message type arriving from the peer ends the session.
                // EmitConnectionError sets Closed first, so Disconnect below closes the socket
                // without also raising Closed.
                case PelsaraMessageType.Connect:
                    LogMessage("Error - client should never receive this message. Probably it's not PELSARA server. Aborting.", LoggingLevel.Quiet);
                    EmitConnectionError($"Unexpected message: {PelsaraMessageType.Connect}", null);
                    Disconnect();
                    break;

                case PelsaraMessageType.Accept:
                    // The second handshake step answers with the stored identity and the first
                    // port.
                    SendPelsaraMessageAsync(PelsaraProtocol.BuildClientAccessMessage(_userId, _gamestateId, _locationId, _sessionId, _groupId, _host, _ports[0]));
                    break;

                case PelsaraMessageType.AcceptError:
                    break;

                case PelsaraMessageType.Secret:
                    break;

                case PelsaraMessageType.Ping:
                    break;

                case PelsaraMessageType.Disconnect:
                    break;

                case PelsaraMessageType.Access:
                    break;

                // Part 0 holds the server's reason, which is passed on in the Closed event.
                case PelsaraMessageType.ConnectionClose:
                    Disconnect((string) message.Parts[0].Value);
                    break;

                case PelsaraMessageType.ConnectionReject:
                    string reason = (string) message.Parts[0].Value;
                    LogMessage($"Connection was rejected by server because: '{reason}'");
                    Disconnect(reason);
                    break;

                case PelsaraMessageType.ConnectionAccept:
                    break;

                // Part 0 is a flags value. The dialog ends the session only when the EndConnection
                // bit is set; other dialogs are only logged.
                case PelsaraMessageType.MessageDialog:
                    var type = (PelsaraMessageDialogType) (int) message.Parts[0].Value;
                    var messageDialogMessage = (string) message.Parts[1].Value;
                    LogMessage($"{type} ||| {messageDialogMessage}", LoggingLevel.Quiet);

                    if ((type & PelsaraMessageDialogType.EndConnection) == PelsaraMessageDialogType.EndConnection)
                    {
                        Disconnect(messageDialogMessage);
                    }
                    break;

                case PelsaraMessageType.Session:
                    break;

                // The server has finished registration, so the status becomes Connected or
                // Reconnected depending on how it was reached.
                case PelsaraMessageType.RegistrationEnd:
                    ProcessConnectionEstablishedState();
                    break;

                case PelsaraMessageType.CompressedMessage:
                    break;

                case PelsaraMessageType.GameLogicMessage:
                    var logicMessageId = (string) message.Parts[0].Value;
                    var logicMessagePayload = (string) message.Parts[1].Value;
                    // Taken here because HandleLogicMessage reads and changes both acknowledgment
                    // dictionaries, which ResendingCoroutine and SendMessage also use.
                    lock (_pendingAcknowledgments)
                    {
                        HandleLogicMessage(logicMessageId, logicMessagePayload);
                    }
                    break;

                // Server-directed redirect. Parts 1 to 4 give the new address, ports, group and
                // location, while user, gamestate and session are kept.
                case PelsaraMessageType.ConnectionRetry:
                    var address = (uint) message.Parts[1].Value;
                    var ports = (string) message.Parts[2].Value;
                    var transferGroup = (int) message.Parts[3].Value;
                    var transferLocation = (string) message.Parts[4].Value;

                    // The IP address arrives packed in a uint and is turned into the host string
                    // by the protocol helper.
                    _host = PelsaraProtocol.DecodeIpAddress(address);
                    _ports = ports.Split(',').Select(int.Parse).ToArray();
                    _groupId = transferGroup;
                    _locationId = transferLocation;

                    LogMessage($"Redirecting to: {_host}:{string.Join(",", _ports)} group: {_groupId}...", LoggingLevel.Verbose);
                    ConnectionStatus = PelsaraConnectionStatus.Redirecting;
                    // Redirecting plus this callback make the coming close rebuild the socket to
                    // the new host instead of starting a reconnect. RegistrationEnd then reaches
                    // the default branch and raises Connected.
                    _afterSocketClosedCallback = EstablishConnection;
                    _socket.CloseAsync();
                    break;

                case PelsaraMessageType.SetSocketInactivityTimeout:
                    // The server's value replaces the local InactivityTimeout and ping interval
                    // without being echoed back.
                    var timeoutMilliseconds = (ulong) message.Parts[0].Value;
                    ComputeTimeoutIntervalsFromMilliseconds(timeoutMilliseconds);
                    break;

                default:
                    // Any message type not listed above throws on the socket's receive thread.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Unwraps envelopes, acknowledges them and routes replies to their handlers. Acks mark
        /// pending envelopes, and everything else is raised as LogicMessageReceived. The caller
        /// holds the _pendingAcknowledgments lock.
        /// </summary>
        private void HandleLogicMessage(string messageId, string payload)
        {
            if (messageId == _envelopeMessageId)
            {
                var envelope = JsonConvert.DeserializeObject<PelsaraMessageEnvelope>(payload, Json.Settings);

                // A duplicate, such as one resent by the peer before our ack arrived, is dropped
                // without running handlers or sending another ack.
                if (_receivedEnvelopesTimestamps.ContainsKey(envelope.EnvelopeId))
                {
                    LogMessage($"This message ({envelope.EnvelopeId}) was already processed. Skipping...");
                    return;
                }

                // Recorded before processing so a copy arriving during the next 60 s is skipped.
                _receivedEnvelopesTimestamps[envelope.EnvelopeId] = GetPosixTimestamp();

                // Unload content
                messageId = envelope.MessageId;
                // From here on the inner id and payload are processed as if they had arrived
                // unwrapped.
                payload = envelope.Payload;

                //Send a confirmation
                var ackEnvelope = new PelsaraMessageEnvelopeAcknowledgment { EnvelopeId = envelope.EnvelopeId };
                // Every new envelope is acknowledged, whether or not it is a reply.
                SendPelsaraMessageAsync(PelsaraProtocol.BuildGameLogicMessage(_envelopeAcknowledgmentMessageId, JsonConvert.SerializeObject(ackEnvelope)));

                // Check if this is reply to pending awaiting commit envelope.
                // If so, handle it
                if (envelope.InResponseTo.HasValue && _pendingAcknowledgments.TryGetValue(envelope.InResponseTo.Value, out var pendingAckInfo))
                {
                    LogMessage($"Received response for envelope: {pendingAckInfo.EnvelopeId}.", LoggingLevel.Verbose);
                    pendingAckInfo.ResponsesReceived++;

                    if (pendingAckInfo.ResponseHandler != null)
                    {
                        LogMessage($"Invoking reply callback for envelope: {pendingAckInfo.EnvelopeId}.", LoggingLevel.Verbose);
                        // The handler runs on the receiving thread with the lock still held, and
                        // not through CallbacksInvocationWrapper. It replaces the
                        // LogicMessageReceived event for this message.
                        pendingAckInfo.ResponseHandler.Invoke(_messageCatalog.Deserialize(messageId, payload));
                        return;
                    }
                }
            }

            // An unwrapped envelope lands here with its inner id, so an inner ack id is treated as
            // an ack and other ids go to LogicMessageReceived.
            if (messageId == _envelopeAcknowledgmentMessageId)
            {
                var ackEnvelope = JsonConvert.DeserializeObject<PelsaraMessageEnvelopeAcknowledgment>(payload, Json.Settings);
                if (_pendingAcknowledgments.TryGetValue(ackEnvelope.EnvelopeId, out var pendingAckInfo))
                {
                    LogMessage($"Received acknowledgment for envelope: {ackEnvelope.EnvelopeId}.", LoggingLevel.Verbose);
                    // Only marks the entry; ResendingCoroutine removes it on its next pass.
                    pendingAckInfo.MessageAcknowledged = true;
                }
            }
            else
            {
                LogMessage($"<----- Logic message: {messageId} {payload}", LoggingLevel.Verbose);

                CallbacksInvocationWrapper(() => LogicMessageReceived?.Invoke(this, new LogicMessageReceivedEventArgs(messageId, payload)));
            }
        }

        /// <summary>
        /// Decides which event registration completes. Completion during a test or reconnect counts
        /// as a reconnect, and anything else, including Connecting and Redirecting, counts as a
        /// fresh connect.
        /// </summary>
        private void ProcessConnectionEstablishedState()
        {
            switch (ConnectionStatus)
            {
                case PelsaraConnectionStatus.TestingConnection:
                    LogMessage("It was something trivial, let's keep rolling", LoggingLevel.Verbose);
                    TransitionToConnectedStatusAfterReconnect();
                    break;
                case PelsaraConnectionStatus.Reconnecting:
                    TransitionToConnectedStatusAfterReconnect();
                    break;
                default:
                    TransitionToConnectedStatus();
                    LogMessage("Successfully connected to server");
                    break;
            }

            // Requests the local timeout after every registration, since a new server-side session
            // does not know it.
            SendPelsaraMessageAsync(PelsaraProtocol.BuildSetSocketTimeoutMessage(InactivityTimeout));
        }

        private void TransitionToConnectedStatus()
        {
            ConnectionStatus = PelsaraConnectionStatus.Connected;
            CallbacksInvocationWrapper(() => Connected?.Invoke(this, EventArgs.Empty));
        }

        private void TransitionToConnectedStatusAfterReconnect()
        {
            LogMessage("Reconnected!");
            ConnectionStatus = PelsaraConnectionStatus.Connected;
            CallbacksInvocationWrapper(() => Reconnected?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Derives both intervals from one value. Example: 10000 ms gives 10 s timeout ticks and
        /// floor(sqrt(10)) = 3 s ping ticks; 30000 ms gives 30 s and 5 s.
        /// </summary>
        private void ComputeTimeoutIntervalsFromMilliseconds(ulong timeoutMilliseconds)
        {
            // Sub-second parts are dropped by integer division, so 10999 ms becomes 10 s.
            int timeoutSeconds = (int) timeoutMilliseconds / 1000;
            _timeoutTicks = TimeSpan.FromSeconds(timeoutSeconds).Ticks;
            double sqrt = Math.Floor(Math.Sqrt(timeoutSeconds));
            _pingingIntervalTicks = TimeSpan.FromSeconds(sqrt).Ticks;
            LogMessage($"Connection timeout set to: {timeoutSeconds}s. Ping set to emit every {TimeSpan.FromTicks(_pingingIntervalTicks).TotalSeconds}s.", LoggingLevel.Verbose);
        }

        /// <summary>
        /// Runs each second. When connected, it reconnects if the socket is no longer open,
        /// reconnects on timeout, or sends a ping once the silence exceeds the ping interval.
        /// </summary>
        private bool PingCoroutine()
        {
            long currentTicks = DateTime.UtcNow.Ticks;
            if (ConnectionStatus != PelsaraConnectionStatus.Connected)
            {
                return true;
            }

            // Covers drops that have not yet produced a close event.
            if (_socket.ReadyState != WebSocketState.Open)
            {
                LogMessage("Starting reconnect due to broken connection.", LoggingLevel.Verbose);
                StartReconnection();
                return true;
            }

            // Example with defaults: no message for over 10 s starts a reconnection, while 3 s to
            // 10 s of silence only sends pings.
            if (currentTicks - _lastMessageReceivedTicks > _timeoutTicks && BreakConnectionOnPingTimeout)
            {
                LogMessage("Starting reconnect due to lack of response from server.", LoggingLevel.Verbose);
                StartReconnection();
                return true;
            }

            // A ping is sent on every tick until something arrives, because only incoming traffic
            // resets the timer.
            if (currentTicks - _lastMessageReceivedTicks > _pingingIntervalTicks)
            {
                SendPelsaraMessageAsync(PelsaraProtocol.BuildPingMessage());
            }

            return true;
        }

        /// <summary>
        /// First runs a connection test when testing is enabled. A second call made during the test
        /// starts a counted reconnect round with a fresh _pendingReconnects budget.
        /// </summary>
        private void StartReconnection()
        {
            LogMessage("Initiating reconnection...", LoggingLevel.Verbose);

            if (ConnectionStatus != PelsaraConnectionStatus.TestingConnection && EnableConnectionTesting)
            {
                LogMessage("It's first attempt, so let's check if connection is available...", LoggingLevel.Verbose);
                TestConnection();
                return;
            }

            // Prevents a second round from resetting the attempt counter while one is running.
            if (ConnectionStatus == PelsaraConnectionStatus.Reconnecting)
            {
                LogMessage("Already in 'Reconnecting' state...", LoggingLevel.Verbose);
                return;
            }

            // With zero attempts the status is left unchanged and no Reconnecting event is raised.
            if (ReconnectAttempts == 0)
            {
                LogMessage("Reconnects are disabled (ReconnectAttempts == 0)...", LoggingLevel.Verbose);
                return;
            }

            ConnectionStatus = PelsaraConnectionStatus.Reconnecting;
            CallbacksInvocationWrapper(() => Reconnecting?.Invoke(this, EventArgs.Empty));
            _pendingReconnects = ReconnectAttempts;

            LogMessage("Reconnecting...");
            // The first attempt is queued with no delay; later attempts come from OnSocketClosed
            // after ReconnectInterval.
            PlatformIntegration.ExecuteAsync(Reconnect);
        }

        /// <summary>
        /// Makes one reconnect attempt. It either finishes the round, gives up with Closed code
        /// 1001 once the budget is spent, or opens the socket and decrements the budget.
        /// </summary>
        private void Reconnect()
        {
            // The connection may have come back through RegistrationEnd since this call was
            // queued.
            if (IsConnected)
            {
                TransitionToConnectedStatusAfterReconnect();
                return;
            }

            // Any other status means the round was ended elsewhere, for example by Disconnect, so
            // the queued attempt is skipped.
            if (ConnectionStatus != PelsaraConnectionStatus.Reconnecting) return;

            // Assuming we are still trying to reconnect...

            ConnectionStatus = PelsaraConnectionStatus.Reconnecting;

            // Example with ReconnectAttempts 5: attempts log 1/5 through 5/5 as the budget falls
            // from 5 to 0, and the next call closes. A negative setting never meets this
            // condition, so attempts continue with no limit.
            if (_pendingReconnects <= 0 && ReconnectAttempts > 0)
            {
                ConnectionStatus = PelsaraConnectionStatus.Closed;
                CallbacksInvocationWrapper(() => Closed?.Invoke(this, new ConnectionClosedEventArgs(1001, "Reconnect failed")));
                LogMessage("Reconnection failed. Aborting.");
                return;
            }

            LogMessage($"Reconnection attempt {ReconnectAttempts - _pendingReconnects + 1} / {ReconnectAttempts}...");

            // As in TestConnection, an open socket that has seen traffic is accepted without
            // reconnecting, and the flag is consumed.
            if (_socket.ReadyState == WebSocketState.Open && _assumeOnceOpenConnectionIsHealthy)
            {
                _assumeOnceOpenConnectionIsHealthy = false;
                TransitionToConnectedStatus();
            }
            else if (_socket.ReadyState == WebSocketState.Open)
            {
                // Closed is set while the stale socket shuts down. The callback restores
                // Reconnecting before connecting, so the close is not treated as a normal drop.
                ConnectionStatus = PelsaraConnectionStatus.Closed;
                LogMessage("Closing stale connection...");
                _afterSocketClosedCallback = () =>
                                             {
                                                 ConnectionStatus = PelsaraConnectionStatus.Reconnecting;
                                                 _socket.ConnectAsync();
                                                 _pendingReconnects--;
                                             };
                _socket.CloseAsync(CloseStatusCode.Away);
            }
            else
            {
                // A failed connect closes the socket, and OnSocketClosed schedules the next
                // Reconnect.
                _socket.ConnectAsync();
                _pendingReconnects--;
            }
        }

        /// <summary>
        /// Whole seconds since 1970. Envelope timing and the resend and purge ages depend on this
        /// resolution.
        /// </summary>
        private long GetPosixTimestamp() => (long) (DateTime.UtcNow - _posixEpoch).TotalSeconds;

        private void LogMessage(string message, LoggingLevel level = LoggingLevel.Normal)
        {
            if (!EnableLogging) return;
            // Entries whose level compares above Verbosity are dropped, so a Verbose entry appears
            // only when Verbosity is at least Verbose.
            if (level > Verbosity) return;

            PlatformIntegration.Log(LoggingPrefix + message);
        }

        //-----------------------------------------

        public event EventHandler<ConnectionClosedEventArgs> Closed;
        public event EventHandler Connected;
        public event EventHandler Reconnecting;
        public event EventHandler TestingConnection;
        /// <summary>
        /// Raised by ProcessConnectionEstablishedState or Reconnect when a dropped connection comes
        /// back, while Connected is raised for first connections, redirects and healthy-looking
        /// tests.
        /// </summary>
        public event EventHandler Reconnected;

        /// <summary>
        /// Event raised whenever a new logic message is received.
        /// </summary>
        public event EventHandler<LogicMessageReceivedEventArgs> LogicMessageReceived;

        /// <summary>
        /// Raised for socket errors while not Closed, for a close during Connecting, and for
        /// protocol violations.
        /// </summary>
        public event EventHandler<ConnectionErrorEventArgs> ConnectionError;
        /// <summary>
        /// Raised through the wrapper for every real status change, including the temporary Closed
        /// used while Reconnect replaces a stale socket.
        /// </summary>
        public event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged;

        //-----------------------------------------

        private void EmitConnectionError(string message, Exception exception)
        {
            // Setting Closed first means a following Disconnect call skips its own Closed event.
            ConnectionStatus = PelsaraConnectionStatus.Closed;
            CallbacksInvocationWrapper(() => ConnectionError?.Invoke(this, new ConnectionErrorEventArgs(message, exception)));
        }

        /// <summary>
        /// Gets a flag which specifies whether the object is connected to the desired server
        /// </summary>
        public bool IsConnected => ConnectionStatus == PelsaraConnectionStatus.Connected;

        /// <summary>
        /// Gets status of the connection
        /// </summary>
        public PelsaraConnectionStatus ConnectionStatus
        {
            // Written only through the private setter below.
            get { return _connectionStatus; }

            private set
            {
                // Repeated assignments of the same status raise no event and write no log entry.
                if (_connectionStatus == value) return;

                PelsaraConnectionStatus oldValue = _connectionStatus;
                _connectionStatus = value;
                CallbacksInvocationWrapper(() => ConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangedEventArgs(oldValue, value)));

                // Each change is logged with the current stack trace at Normal level.
                LogMessage($"Status change: {oldValue} -> {value}\n{Environment.StackTrace}");
            }
        }

        /// <summary>
        /// Issue a unified message to server
        /// </summary>
        /// <param name="messageId">Id of message defined by server implementation</param>
        /// <param name="payload">Serialized message payload</param>
        /// <param name="requireReceiptAcknowledgment">Indicates whether client must ensure message was received. Client will retry send until receipt is confirmed.</param>
        /// <param name="responseHandler">Handler invoked with the response to the outgoing message, if one arrives.</param>
        public void SendMessage(string messageId, string payload, bool requireReceiptAcknowledgment = false, Action<IPelsaraMessage> responseHandler = null)
        {
            // Messages sent while not Connected are dropped after a log entry, and are not queued
            // for later.
            if (!IsConnected)
            {
                LogMessage("Cannot send messages without connection", LoggingLevel.Quiet);
                return;
            }

            // The status can still say Connected after the socket has dropped. A reconnection is
            // started, but the send below is still attempted and a failure is only logged.
            if (_socket.ReadyState != WebSocketState.Open)
            {
                StartReconnection();
            }


            LogMessage($"-----> Logic message: {messageId} ||| {payload}", LoggingLevel.Verbose);

            PelsaraProtocolMessage outgoingMessage;

            // A handler implies enveloping, since replies are matched by the envelope id in their
            // InResponseTo.
            if (requireReceiptAcknowledgment || responseHandler != null)
            {
                var envelope = new PelsaraMessageEnvelope
                               {
                                   EnvelopeId = Guid.NewGuid(),
                                   MessageId = messageId,
                                   Payload = payload,
                                   SentTimestamp = GetPosixTimestamp()
                               };

                // The envelope travels as a game-logic message under the envelope id, with the
                // real id and payload inside its JSON.
                outgoingMessage = PelsaraProtocol.BuildGameLogicMessage(_envelopeMessageId, JsonConvert.SerializeObject(envelope, Json.Settings));
                lock (_pendingAcknowledgments)
                {
                    // LastEmissionTimestamp equals the send second, so ResendingCoroutine first
                    // resends in a later second if no ack or reply has finished the entry by then.
                    _pendingAcknowledgments[envelope.EnvelopeId] = new PendingAckInfo
                                                                   {
                                                                       SentMessage = outgoingMessage,
                                                                       ResponseHandler = responseHandler,
                                                                       LastEmissionTimestamp = envelope.SentTimestamp,
                                                                       EnvelopeId = envelope.EnvelopeId
                                                                   };
                }
                LogMessage($"Boxing message into envelope with ID: {envelope.EnvelopeId}...", LoggingLevel.Verbose);
            }
            else
            {
                outgoingMessage = PelsaraProtocol.BuildGameLogicMessage(messageId, payload);
            }

            // Envelopes are also sent immediately; the pending entry only covers repeats.
            SendPelsaraMessageAsync(outgoingMessage);
        }

        /// <summary>
        /// Issues a disconnection of client from the server
        /// </summary>
        /// <param name="reason">Reason to transmit to server / system. Defaults to empty string.</param>
        public void Disconnect(string reason = "")
        {
            // Used both by callers and by server-initiated endings such as ConnectionClose,
            // ConnectionReject and end-connection dialogs.
            LogMessage($"Disconnecting from server... Reason: {reason}", LoggingLevel.Quiet);

            // Closed code 1000 is raised only when the status was not already Closed, so repeated
            // calls raise it once.
            if (ConnectionStatus != PelsaraConnectionStatus.Closed)
            {
                ConnectionStatus = PelsaraConnectionStatus.Closed;
                CallbacksInvocationWrapper(() => Closed?.Invoke(this, new ConnectionClosedEventArgs(1000, reason)));
            }

            // Setting Closed first means the close event arriving later reaches the Closed branch
            // of OnSocketClosed and is not treated as a drop.
            if (_socket.ReadyState == WebSocketState.Closed)
            {
                return;
            }

            _socket.CloseAsync(CloseStatusCode.Normal, reason);
        }

        /// <summary>
        /// Removes all subscriptions to the underlying events. To be used in debug / development scenarios.
        /// </summary>
        public void RemoveEventsSubscriptions()
        {
            // Clears all eight events, including TestingConnection, which has no doc comment of
            // its own.
            Closed = null;
            Connected = null;
            Reconnecting = null;
            Reconnected = null;
            ConnectionError = null;
            ConnectionStatusChanged = null;
            LogicMessageReceived = null;
            TestingConnection = null;
        }
    }
}
