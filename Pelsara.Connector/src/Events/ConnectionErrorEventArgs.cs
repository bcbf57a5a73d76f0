/*
 * Read-only event data holding an error message and its exception, both stored exactly as given.
 */
using System;

namespace Pelsara.Connector
{
    public class ConnectionErrorEventArgs : EventArgs
    {
        public ConnectionErrorEventArgs(string error, Exception exception)
        {
            Error = error;
            Exception = exception;
        }

        public string Error { get; }
        public Exception Exception { get; }
    }
}
