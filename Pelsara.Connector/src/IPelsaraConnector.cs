/*
 * Declares the contract a game client uses to talk to the server: two Connect overloads that
 * differ only in taking a numeric gamestate id or a string location id, plus Disconnect and
 * SendMessage, and settings for inactivity timeout, reconnect attempts and interval, logging and
 * ping handling. State is exposed through IsConnected and ConnectionStatus, and changes are
 * reported through events rather than return values.
 */
using System;
using MahjongTaleLogic.Communication.Pelsara;

namespace Pelsara.Connector
{
    public interface IPelsaraConnector
    {
        void Connect(string host, string ports, int userId, int gamestateId, int groupId, string sessionId, bool useSecureSocket);
        void Connect(string host, string ports, int userId, string locationId, int groupId, string sessionId, bool useSecureSocket);
        void Disconnect(string reason = "");
        /// <summary>
        /// The acknowledgment flag and the response handler are optional and default to false and
        /// null.
        /// </summary>
        void SendMessage(string messageId, string payload, bool requireReceiptAcknowledgment = false, Action<IPelsaraMessage> responseHandler = null);
        
        bool IsConnected { get; }

        IPlatformIntegration PlatformIntegration { get; }
        Action<Action> CallbacksInvocationWrapper { get; set; }
        
        PelsaraConnectionStatus ConnectionStatus { get; }

        TimeSpan InactivityTimeout { get; set; }
        int ReconnectAttempts { get; set; }
        TimeSpan ReconnectInterval { get; set; }
        bool EnableLogging { get; set; }
        LoggingLevel Verbosity { get; set; }
        string LoggingPrefix { get; set; }
        bool BreakConnectionOnPingTimeout { get; set; }
        bool EnableConnectionTesting { get; set; }

        event EventHandler<ConnectionClosedEventArgs> Closed;
        event EventHandler Connected;
        event EventHandler Reconnecting;
        event EventHandler TestingConnection;
        event EventHandler Reconnected;
        event EventHandler<LogicMessageReceivedEventArgs> LogicMessageReceived;
        event EventHandler<ConnectionErrorEventArgs> ConnectionError;
        event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged;
    }
}
