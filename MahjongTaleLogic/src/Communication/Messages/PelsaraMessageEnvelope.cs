/*
 * Wraps any message as its id plus a serialized payload string, with its own envelope id, an
 * optional id of the envelope it answers, and a send timestamp; the acknowledgment echoes only the
 * envelope id.
 */
using System;
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages
{
    [PelsaraMessage("envelope/1")]
    public struct PelsaraMessageEnvelope : IPelsaraMessage
    {
        public string MessageId { get; set; }
        public string Payload { get; set; }
        public Guid EnvelopeId { get; set; }
        public Guid? InResponseTo { get; set; }
        public long SentTimestamp { get; set; }
    }
    [PelsaraMessage("envelope_ack/1")]
    public struct PelsaraMessageEnvelopeAcknowledgment : IPelsaraMessage
    {
        public Guid EnvelopeId { get; set; }
    }
}
