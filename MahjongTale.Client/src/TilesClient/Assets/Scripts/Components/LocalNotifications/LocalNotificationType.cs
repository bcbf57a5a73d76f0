/*
 * An enum of local notification kinds with a single value.
 */
namespace Mahjong.Client {

    public enum LocalNotificationType {
        AdChestAvailable
    }
}
