namespace Mahjong.Client
{
    public static class AdvertisementPlayingSystem
    {
        // No advertisement service is joined to this client: an ad is never available.
        public static bool IsAdAvailable()
        {
            return false;
        }
    }
}
