/*
 * Read-only event data pairing a message identifier with its string payload, both stored
 * unchanged.
 */
using System;

namespace Pelsara.Connector
{
    public class LogicMessageReceivedEventArgs : EventArgs
    {
        public string MessageId { get; }
        public string Payload { get; }

        public LogicMessageReceivedEventArgs(string messageId, string payload)
        {
            MessageId = messageId;
            Payload = payload;
        }
    }
}
