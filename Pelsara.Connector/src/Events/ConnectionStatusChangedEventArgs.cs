/*
 * Read-only event data recording a connection status transition, keeping both the status before
 * and the status after the change.
 */
using System;

namespace Pelsara.Connector
{
    
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        public ConnectionStatusChangedEventArgs(PelsaraConnectionStatus oldStatus, PelsaraConnectionStatus newStatus)
        {
            OldStatus = oldStatus;
            NewStatus = newStatus;
        }

        public PelsaraConnectionStatus OldStatus { get; }
        public PelsaraConnectionStatus NewStatus { get; }
    }
}
