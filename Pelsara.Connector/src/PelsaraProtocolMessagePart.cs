/*
 * One message field: its wire encoding and its boxed value.
 */
namespace Pelsara.Connector
{
    public class PelsaraProtocolMessagePart
    {
        public PelsaraMessagePartType Type { get; set; }
        public object Value { get; set; }
    }
}
