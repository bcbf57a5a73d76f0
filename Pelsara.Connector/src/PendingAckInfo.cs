/*
 * Record of one sent message awaiting acknowledgment: last send time, the message, reply handler,
 * acknowledgment flag, response count and time, and envelope Guid.
 */
namespace Pelsara.Connector
{
    internal class PendingAckInfo
    {
        public long LastEmissionTimestamp { get; set; }
        public PelsaraProtocolMessage SentMessage { get; set; }
        public System.Action<MahjongTaleLogic.Communication.Pelsara.IPelsaraMessage> ResponseHandler { get; set; }
        public bool MessageAcknowledged { get; set; }
        public int ResponsesReceived { get; set; }
        public int LastResponseReceivedTimestamp { get; set; }
        public System.Guid EnvelopeId { get; set; }
    }
}
