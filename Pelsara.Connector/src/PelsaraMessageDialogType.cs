/*
 * Dialog kinds as bit flags; each member is a distinct power of two, so values can be combined.
 */
using System;

namespace Pelsara.Connector
{
    [Flags]
    public enum PelsaraMessageDialogType
    {
        Information = 1,
        Warning = 2,
        Error = 4,
        Timeout = 8,
        VersionError = 16,
        RoomList = 32,
        EndConnection = 128
    }
}
