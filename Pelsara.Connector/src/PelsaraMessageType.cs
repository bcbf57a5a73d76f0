/*
 * Numeric protocol message codes. The processor writes the code as a four-byte little-endian int
 * right after the frame length, and casts the int it reads back to this enum, so a code outside
 * the enum ends in ArgumentOutOfRangeException when parsed.
 */
namespace Pelsara.Connector
{
    public enum PelsaraMessageType
    {
        Connect = 0x01,
        Accept = 0x02,
        AcceptError = 0x03,
        Secret = 0x04,
        Ping = 0x05,
        Disconnect = 0x06,
        Access = 0x07,
        ConnectionClose = 0x08,
        ConnectionReject = 0x09,
        ConnectionAccept = 0x0A,
        MessageDialog = 0x0B,
        Session = 0x0C,
        RegistrationEnd = 0x0D,
        CompressedMessage = 0x0E,
        GameLogicMessage = 0x0F,
        GameDebugSetup = 0x10,
        GameDebugMessage = 0x11,
        ConnectionRetry = 0x12,
        SetSocketInactivityTimeout = 0x13
    }
}
