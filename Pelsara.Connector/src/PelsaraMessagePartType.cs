/*
 * Wire encodings a message part can have; the processor picks its read and write width from this
 * value.
 */
namespace Pelsara.Connector
{
    public enum PelsaraMessagePartType
    {
        String,
        Integer,
        UnsignedInteger,
        Short,
        UnsignedShort,
        UnsignedLong
    }
}
