// Stands in for the game's Pelsara server: the server side of one client's WebSocket connection, in PelsaraConnector's binary frames.
using System;
using System.Collections.Generic;
using Pelsara.Connector;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Pelsara.StandIn
{
    public class PelsaraSession : WebSocketBehavior
    {
        /// <summary>The subprotocol PelsaraConnector asks for (it refuses a handshake that does not name it).</summary>
        public const string SubProtocol = "pelsara.garvotia.com";

        private readonly GameServer _server;
        private readonly PelsaraProtocolMessageProcessor _processor = new PelsaraProtocolMessageProcessor();
        private readonly List<byte> _buffer = new List<byte>();

        public PelsaraSession(GameServer server, int port)
        {
            _server = server;
            Port = port;
            Protocol = SubProtocol;
        }

        public int Port { get; }
        public int GroupId { get; private set; }
        public string LocationId { get; private set; } = "";

        protected override void OnOpen()
        {
            if (_server.IsRefusing)
            {
                _server.Log($"[{Port}] refused a connection (down)");
                Sessions.CloseSession(ID, CloseStatusCode.Away, "down");
                return;
            }

            _server.Log($"[{Port}] client connected");
            _server.Attach(this);
        }

        protected override void OnClose(CloseEventArgs e)
        {
            if (_server.Detach(this))
            {
                _server.Log($"[{Port}] client gone ({e.Code} {e.Reason})");
            }
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            lock (_buffer)
            {
                _buffer.AddRange(e.RawData);
                try
                {
                    PelsaraProtocolMessage message;
                    while ((message = _processor.ReadMessageFromBuffer(_buffer)) != null)
                    {
                        Handle(message);
                    }
                }
                catch (Exception exception)
                {
                    _server.Log($"[{Port}] unreadable frame: {exception.Message}");
                    _buffer.Clear();
                }
            }
        }

        internal void Push(byte[] frame)
        {
            if (State == WebSocketState.Open)
            {
                Send(frame);
            }
        }

        internal void Push(PelsaraProtocolMessage message)
        {
            Push(_processor.Process(message));
        }

        internal void Drop()
        {
            Sessions.CloseSession(ID, CloseStatusCode.Away, "dropped");
        }

        private void Handle(PelsaraProtocolMessage message)
        {
            switch (message.Type)
            {
                case PelsaraMessageType.Connect:
                    _server.Log($"[{Port}] <- Connect");
                    Push(PelsaraProtocol.BuildAcceptMessage());
                    break;

                case PelsaraMessageType.Access:
                    GroupId = (int) message.Parts[4].Value;
                    LocationId = (string) message.Parts[2].Value;
                    _server.Log($"[{Port}] <- Access user {message.Parts[0].Value} gamestate {message.Parts[1].Value} location '{LocationId}' session '{message.Parts[3].Value}' group {GroupId}");
                    Push(PelsaraProtocol.BuildRegistrationEndMessage());
                    break;

                case PelsaraMessageType.Ping:
                    _server.Log($"[{Port}] <- Ping");
                    Push(PelsaraProtocol.BuildPingMessage());
                    break;

                case PelsaraMessageType.SetSocketInactivityTimeout:
                    _server.Log($"[{Port}] <- SetSocketInactivityTimeout {message.Parts[0].Value} ms");
                    break;

                case PelsaraMessageType.GameLogicMessage:
                    _server.HandleLogicMessage(this, (string) message.Parts[0].Value, (string) message.Parts[1].Value);
                    break;

                default:
                    _server.Log($"[{Port}] <- {message.Type}");
                    break;
            }
        }
    }
}
