// Stands in for the game's Pelsara server and its sign-in service, on 127.0.0.1: the handshake, envelopes and acknowledgments,
// the connection's initialization, the sign-in endpoint, and the console commands that act as the server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Ionic.Zlib;
using MahjongTaleLogic.Communication.Messages;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Pelsara;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelsara.Connector;
using WebSocketSharp.Server;

namespace Pelsara.StandIn
{
    public class GameServer
    {
        public const string Host = "127.0.0.1";
        public const string SignInPath = "/auth/installationId";

        public const string Commands =
            "send <messageId> [json]        push a server logic message to the connected clients\n" +
            "envelope <messageId> [json]    push it in an envelope\n" +
            "reply <messageId> [json]       push it in an envelope answering the last envelope received\n" +
            "compressed <messageId> [json]  push it zlib-compressed\n" +
            "again                          push the last pushed frame once more\n" +
            "retry [port]                   ConnectionRetry: redirect the clients to another port of this server\n" +
            "reject <reason>                ConnectionReject\n" +
            "close <reason>                 ConnectionClose\n" +
            "dialog <flags> <text>          MessageDialog; flags: a number or names, e.g. Error,EndConnection\n" +
            "drop [seconds]                 drop the sockets; refuse new ones for the given seconds\n" +
            "ack on|off                     acknowledge received envelopes or not\n" +
            "authfail <status> [json]       answer the next sign-in request with this HTTP status (and body)\n" +
            "help, quit";

        private static readonly string EnvelopeId = IdOf(typeof(PelsaraMessageEnvelope));
        private static readonly string AcknowledgmentId = IdOf(typeof(PelsaraMessageEnvelopeAcknowledgment));
        private static readonly string InitConnectionId = IdOf(typeof(InitializeConnectionMessage));

        private readonly object _lock = new object();
        private readonly List<PelsaraSession> _sessions = new List<PelsaraSession>();
        private readonly HashSet<Guid> _receivedEnvelopes = new HashSet<Guid>();
        private readonly Dictionary<string, int> _userIds = new Dictionary<string, int>();
        private readonly MessageCatalog _catalog = MessageCatalog.Build();
        private readonly PelsaraProtocolMessageProcessor _processor = new PelsaraProtocolMessageProcessor();
        private HttpServer _main;
        private HttpServer _second;
        private Guid? _lastReceivedEnvelope;
        private byte[] _lastPushed;
        private bool _acknowledge = true;
        private DateTime _refuseUntil = DateTime.MinValue;
        private int? _authFailStatus;
        private string _authFailBody;

        public GameServer(Action<string> log = null)
        {
            Log = log ?? Console.WriteLine;
        }

        public Action<string> Log { get; }
        public int Port { get; private set; }
        public int SecondPort { get; private set; }

        internal bool IsRefusing => DateTime.UtcNow < _refuseUntil;

        /// <summary>Pelsara WebSocket and sign-in endpoint on <paramref name="port"/>; a second Pelsara port to redirect to.</summary>
        public void Start(int port, int secondPort)
        {
            Port = port;
            SecondPort = secondPort;
            _main = Listen(port);
            _main.OnPost += (sender, e) => SignIn(e.Request, e.Response);
            _second = Listen(secondPort);
            _main.Start();
            _second.Start();
            Log($"Pelsara on ws://{Host}:{port} and ws://{Host}:{secondPort} (subprotocol {PelsaraSession.SubProtocol}); sign-in: POST http://{Host}:{port}{SignInPath}/");
        }

        public void Stop()
        {
            _main?.Stop();
            _second?.Stop();
            _main = _second = null;
        }

        private HttpServer Listen(int port)
        {
            var server = new HttpServer(IPAddress.Loopback, port) { ReuseAddress = true };
            server.AddWebSocketService("/", () => new PelsaraSession(this, port));
            return server;
        }

        internal void Attach(PelsaraSession session)
        {
            lock (_lock) _sessions.Add(session);
        }

        internal bool Detach(PelsaraSession session)
        {
            lock (_lock) return _sessions.Remove(session);
        }

        /// <summary>Runs one console command (the stdin reader calls this too) and returns what to print.</summary>
        public string Execute(string commandLine)
        {
            var words = (commandLine ?? "").Trim().Split(new[] {' '}, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            var rest = words.Length > 1 ? words[1].Trim() : "";
            var args = rest.Split(new[] {' '}, 2, StringSplitOptions.RemoveEmptyEntries);
            var first = args.Length > 0 ? args[0] : "";
            var second = args.Length > 1 ? args[1].Trim() : "";

            switch (words[0].ToLowerInvariant())
            {
                case "send":
                case "envelope":
                case "reply":
                case "compressed":
                    return PushLogicMessage(words[0].ToLowerInvariant(), first, second.Length > 0 ? second : "{}");
                case "again":
                    return _lastPushed == null ? "nothing pushed yet" : PushFrame(_lastPushed);
                case "retry":
                    int target;
                    if (first.Length > 0 && !int.TryParse(first, out target)) return "usage: retry [port]";
                    return Broadcast(s => new PelsaraProtocolMessage {Type = PelsaraMessageType.ConnectionRetry}
                                          .Write(0)
                                          .Write(PelsaraProtocol.EncodeIpAddress(Host))
                                          .Write(first.Length > 0 ? first : (s.Port == Port ? SecondPort : Port).ToString())
                                          .Write(s.GroupId)
                                          .Write(s.LocationId));
                case "reject":
                    return Broadcast(s => new PelsaraProtocolMessage {Type = PelsaraMessageType.ConnectionReject}.Write(rest));
                case "close":
                    return Broadcast(s => new PelsaraProtocolMessage {Type = PelsaraMessageType.ConnectionClose}.Write(rest));
                case "dialog":
                    int flags;
                    if (!int.TryParse(first, out flags))
                    {
                        try
                        {
                            flags = (int) Enum.Parse(typeof(PelsaraMessageDialogType), first.Replace('|', ','), true);
                        }
                        catch (ArgumentException)
                        {
                            return "usage: dialog <flags> <text>; flags: " + string.Join(",", Enum.GetNames(typeof(PelsaraMessageDialogType)));
                        }
                    }

                    return Broadcast(s => new PelsaraProtocolMessage {Type = PelsaraMessageType.MessageDialog}.Write(flags).Write(second));
                case "drop":
                    double seconds = 0;
                    if (first.Length > 0 && !double.TryParse(first, out seconds)) return "usage: drop [seconds]";
                    _refuseUntil = DateTime.UtcNow.AddSeconds(seconds);
                    var dropped = Snapshot();
                    foreach (var session in dropped) session.Drop();
                    return $"dropped {dropped.Length} client(s)" + (seconds > 0 ? $", refusing for {seconds}s" : "");
                case "ack":
                    if (first != "on" && first != "off") return "usage: ack on|off";
                    lock (_lock) _acknowledge = first == "on";
                    return "acknowledgments " + first;
                case "authfail":
                    int status;
                    if (!int.TryParse(first, out status) || status < 400 || status > 599) return "usage: authfail <400-599> [json]";
                    lock (_lock)
                    {
                        _authFailStatus = status;
                        _authFailBody = second;
                    }

                    return $"the next sign-in gets {status}";
                case "help":
                    return Commands;
                default:
                    return "unknown command\n" + Commands;
            }
        }

        private string PushLogicMessage(string how, string messageId, string payload)
        {
            var type = messageId.Length > 0 ? _catalog[messageId] : null;
            if (type == null) return $"unknown message id '{messageId}'";
            try
            {
                JsonConvert.DeserializeObject(payload, type, Json.Settings);
            }
            catch (JsonException exception)
            {
                return "payload does not fit " + type.Name + ": " + exception.Message;
            }

            Guid? inResponseTo = null;
            if (how == "reply")
            {
                lock (_lock) inResponseTo = _lastReceivedEnvelope;
                if (inResponseTo == null) return "no envelope received yet";
            }

            var frame = how == "send" || how == "compressed"
                ? _processor.Process(PelsaraProtocol.BuildGameLogicMessage(messageId, payload))
                : _processor.Process(BuildEnvelope(messageId, payload, inResponseTo));
            return PushFrame(how == "compressed" ? Compress(frame) : frame);
        }

        private string PushFrame(byte[] frame)
        {
            _lastPushed = frame;
            var sessions = Snapshot();
            foreach (var session in sessions) session.Push(frame);
            return $"pushed to {sessions.Length} client(s)";
        }

        private string Broadcast(Func<PelsaraSession, PelsaraProtocolMessage> build)
        {
            var sessions = Snapshot();
            foreach (var session in sessions) session.Push(build(session));
            return $"sent to {sessions.Length} client(s)";
        }

        private PelsaraSession[] Snapshot()
        {
            lock (_lock) return _sessions.ToArray();
        }

        internal void HandleLogicMessage(PelsaraSession session, string messageId, string payload)
        {
            if (messageId != EnvelopeId)
            {
                Log($"[{session.Port}] <- GameLogicMessage {messageId} {payload}");
                Answer(session, messageId, payload, null);
                return;
            }

            var envelope = JsonConvert.DeserializeObject<PelsaraMessageEnvelope>(payload, Json.Settings);
            bool repeated, acknowledge;
            lock (_lock)
            {
                repeated = !_receivedEnvelopes.Add(envelope.EnvelopeId);
                _lastReceivedEnvelope = envelope.EnvelopeId;
                acknowledge = _acknowledge;
            }

            Log($"[{session.Port}] <- envelope {envelope.EnvelopeId}{(repeated ? " (again)" : "")}: {envelope.MessageId} {envelope.Payload}");
            if (acknowledge)
            {
                var ack = new PelsaraMessageEnvelopeAcknowledgment {EnvelopeId = envelope.EnvelopeId};
                session.Push(PelsaraProtocol.BuildGameLogicMessage(AcknowledgmentId, JsonConvert.SerializeObject(ack, Json.Settings)));
            }

            if (!repeated)
            {
                Answer(session, envelope.MessageId, envelope.Payload, envelope.EnvelopeId);
            }
        }

        private void Answer(PelsaraSession session, string messageId, string payload, Guid? envelopeId)
        {
            // Only InitializeConnection gets an answer here: InitializationStarted, inside an
            // envelope replying to the request's envelope when the request came in one, then
            // InitializationCompleted. Unlike the game's server, no other message gets an answer.
            // A purchase of time and moves, for example, gets no UseInGameRecoveryMessage unless
            // one is pushed by hand with send, envelope or reply.
            if (messageId != InitConnectionId) return;

            var started = JsonConvert.SerializeObject(new InitializationStartedMessage(), Json.Settings);
            session.Push(envelopeId.HasValue
                ? BuildEnvelope(IdOf(typeof(InitializationStartedMessage)), started, envelopeId)
                : PelsaraProtocol.BuildGameLogicMessage(IdOf(typeof(InitializationStartedMessage)), started));
            session.Push(PelsaraProtocol.BuildGameLogicMessage(IdOf(typeof(InitializationCompletedMessage)), "{}"));
        }

        private static PelsaraProtocolMessage BuildEnvelope(string messageId, string payload, Guid? inResponseTo)
        {
            var envelope = new PelsaraMessageEnvelope
                           {
                               EnvelopeId = Guid.NewGuid(),
                               MessageId = messageId,
                               Payload = payload,
                               InResponseTo = inResponseTo,
                               SentTimestamp = (long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds
                           };
            return PelsaraProtocol.BuildGameLogicMessage(EnvelopeId, JsonConvert.SerializeObject(envelope, Json.Settings));
        }

        // CompressedMessage: length, type, uncompressed length, compressed length, then the zlib stream of a whole frame.
        private static byte[] Compress(byte[] frame)
        {
            var compressed = ZlibStream.CompressBuffer(frame);
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(16 + compressed.Length);
                writer.Write((int) PelsaraMessageType.CompressedMessage);
                writer.Write(frame.Length);
                writer.Write(compressed.Length);
                writer.Write(compressed);
                writer.Flush();
                return stream.ToArray();
            }
        }

        private void SignIn(WebSocketSharp.Net.HttpListenerRequest request, WebSocketSharp.Net.HttpListenerResponse response)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            Log($"[{Port}] <- POST {request.Url.AbsolutePath} {body}");
            if (request.Url.AbsolutePath.TrimEnd('/') != SignInPath)
            {
                Answer(response, 404, "");
                return;
            }

            int? failStatus;
            string failBody;
            lock (_lock)
            {
                failStatus = _authFailStatus;
                failBody = _authFailBody;
                _authFailStatus = null;
            }

            if (failStatus.HasValue)
            {
                Answer(response, failStatus.Value, failBody.Length > 0 || failStatus >= 500
                    ? failBody
                    : JsonConvert.SerializeObject(new {status = "error", error = "sign-in refused"}));
                return;
            }

            JObject signIn;
            try
            {
                signIn = JObject.Parse(body);
            }
            catch (JsonException)
            {
                Answer(response, 400, JsonConvert.SerializeObject(new {status = "error", error = "malformed request"}));
                return;
            }

            var installationId = (string) signIn["installationId"] ?? "";
            int userId;
            lock (_lock)
            {
                if (!_userIds.TryGetValue(installationId, out userId))
                {
                    userId = _userIds[installationId] = _userIds.Count + 1;
                }
            }

            Answer(response, 200, JsonConvert.SerializeObject(new Dictionary<string, object>
                                                              {
                                                                  {"status", "ok"},
                                                                  {"user_id", userId},
                                                                  {"sid", Guid.NewGuid().ToString("N")},
                                                                  {"group_id", "1"},
                                                                  {"host", Host},
                                                                  {"ports", Port.ToString()},
                                                                  {"affiliate_id", (int?) signIn["affiliateId"] ?? 0}
                                                              }));
        }

        private void Answer(WebSocketSharp.Net.HttpListenerResponse response, int status, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
            Log($"[{Port}] -> {status} {body}");
        }

        private static string IdOf(Type messageType)
        {
            return ((PelsaraMessageAttribute) messageType.GetCustomAttributes(typeof(PelsaraMessageAttribute), false)[0]).MessageId;
        }
    }
}
