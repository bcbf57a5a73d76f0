/*
 * States a connection can report, from Closed through reconnecting, redirecting and testing.
 */
namespace Pelsara.Connector
{
    public enum PelsaraConnectionStatus
    {
        Closed,
        Connecting,
        Connected,
        Reconnecting,
        Redirecting,
        TestingConnection
    }
}
