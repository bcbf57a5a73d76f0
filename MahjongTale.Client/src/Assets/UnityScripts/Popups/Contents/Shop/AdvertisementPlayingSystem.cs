namespace Mahjong.Client
{
    public static class AdvertisementPlayingSystem
    {
        // No advertisement service is joined to this client: no ad is available, unless a test's own call says so.
        public static bool AdServiceAvailable { private get; set; }

        /// <summary>
        /// Returns the flag alone: false until something sets AdServiceAvailable.
        /// </summary>
        public static bool IsAdAvailable()
        {
            return AdServiceAvailable;
        }
    }
}
