/*
 * Client message that opens a connection. It reports the client version, engine version string,
 * operating system, affiliate id, display resolution type and a development-build flag.
 */
using System;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Connection
{
    [PelsaraMessage("connection/init_connection/1"), ClientMessage]
    public struct InitializeConnectionMessage : IPelsaraMessage
    {
        public Version ClientVersion { get; set; }
        public string UnityVersion { get; set; }
        public ClientOperatingSystem OperatingSystem { get; set; }
        /// <summary>
        /// AffiliateId.GetId produces values of this form, including -1 for an unknown key.
        /// </summary>
        public int AffiliateId { get; set; }
        public DeviceDisplayResolutionType ResolutionType { get; set; }
        public bool IsDevelopmentBuild { get; set; }
    }
}
