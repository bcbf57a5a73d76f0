/*
 * Holds an outgoing or parsed message as a type plus an ordered list of parts. Each public Write
 * overload tags the value with the part type matching its C# type and returns the same instance,
 * so calls chain and list order equals field order.
 */
using System.Collections.Generic;

namespace Pelsara.Connector
{
    public class PelsaraProtocolMessage
    {
        public PelsaraMessageType Type { get; set; }
        public List<PelsaraProtocolMessagePart> Parts { get; } = new List<PelsaraProtocolMessagePart>();

        public PelsaraProtocolMessage Write(int value)
        {
            return Write(PelsaraMessagePartType.Integer, value);
        }
        
        public PelsaraProtocolMessage Write(uint value)
        {
            return Write(PelsaraMessagePartType.UnsignedInteger, value);
        }
        
        public PelsaraProtocolMessage Write(short value)
        {
            return Write(PelsaraMessagePartType.Short, value);
        }
        
        public PelsaraProtocolMessage Write(ushort value)
        {
            return Write(PelsaraMessagePartType.UnsignedShort, value);
        }

        public PelsaraProtocolMessage Write(string value)
        {
            return Write(PelsaraMessagePartType.String, value);
        }

        public PelsaraProtocolMessage Write(ulong value)
        {
            return Write(PelsaraMessagePartType.UnsignedLong, value);
        }

        /// <summary>
        /// Boxes the value; Process later unboxes it with a cast to the exact tagged type, so the
        /// tag and the boxed type must stay in step or that cast throws InvalidCastException.
        /// </summary>
        private PelsaraProtocolMessage Write(PelsaraMessagePartType type, object value)
        {
            Parts.Add(new PelsaraProtocolMessagePart {Type = type, Value = value});
            return this;
        }
    }
}
