/*
 * Settings read by the client's start from LocalConfig.json in StreamingAssets: an optional switch
 * for the developer assets and the auth settings.
 */
namespace MahjongTaleClient.Configuration {
    public class LocalConfig {
        public bool? UseDevAssets { get; set; }
        public AuthConfig Auth { get; set; }

        public class AuthConfig {
            public string ApiUrl { get; set; }
            public string BackdoorSessionId { get; set; }
        }
    }
}
