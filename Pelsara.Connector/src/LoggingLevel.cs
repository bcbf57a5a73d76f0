/*
 * Log verbosity levels, ordered from None at zero up to Verbose at three.
 */
namespace Pelsara.Connector
{
    public enum LoggingLevel
    {
        Verbose = 3,
        Normal = 2,
        Quiet = 1,
        None = 0
    }
}
