/*
 * Details of the player's last session: client and Unity versions, operating system, affiliate,
 * display resolution and language, plus a development build flag, an auto-load flag and a saved
 * previous state string.
 */
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.Gamestate
{
    public class LastSessionMetadata
    {
        public System.Version ClientVersion { get; set; }
        public string UnityVersion { get; set; }
        public ClientOperatingSystem OperatingSystem { get; set; }
        public int AffiliateId { get; set; }
        public DeviceDisplayResolutionType ResolutionType { get; set; }
        public string LanguageCode { get; set; }

        public bool IsDevelopmentBuild { get; set; }
        public bool AutomaticallyLoadPreviousGamestate { get; set; }
        public string PreviousState { get; set; }
    }
}
