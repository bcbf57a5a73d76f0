using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {
    public static class AssetsUtility {
        public static ClientOperatingSystem GetClientSystemType() {
#if UNITY_ANDROID
            return ClientOperatingSystem.Android;
#elif UNITY_IOS
            return ClientOperatingSystem.iOS;
#else
            return ClientOperatingSystem.Windows;
#endif
        }

        // Only the desktop client is built here, and a desktop display takes the HD assets.
        public static DeviceDisplayResolutionType GetClientDeviceResolutionType() {
            return DeviceDisplayResolutionType.HD;
        }
    }
}
