/*
 * Read-only event data pairing an exit code with a close reason.
 */
using System;

namespace Pelsara.Connector
{
    public class ConnectionClosedEventArgs : EventArgs
    {
        public int ExitCode { get; }
        public string Reason { get; }

        public ConnectionClosedEventArgs(int exitCode, string reason)
        {
            ExitCode = exitCode;
            // A null reason is stored as an empty string, so Reason is never null.
            Reason = reason ?? "";
        }
    }
}
