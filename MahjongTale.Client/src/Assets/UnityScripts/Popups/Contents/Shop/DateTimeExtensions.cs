using System;
using Entitas;
using Mahjong.Client;

namespace SharedScripts.Components.ClientConfig
{
    public static class DateTimeExtensions
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // Seconds since 1970-01-01 UTC.
        public static int GetUnixTime(this DateTime dateTime)
        {
            // Local times are converted to UTC first. A value of unspecified kind counts as local.
            return (int)(dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        // The time from now to a local notification, moved to the end of the night when it would come during the
        // night hours of the notifications settings (unchanged while there are none).
        public static TimeSpan GetValidNotificationTime(this TimeSpan timeToNotification)
        {
            var settingsEntity = Pools.persistent.GetSingleEntity(Matcher.AllOf(PersistentComponentIds.NotificationsSettings));
            if (settingsEntity == null)
            {
                return timeToNotification;
            }

            var settings = (NotificationsSettingsComponent)settingsEntity.GetComponent(PersistentComponentIds.NotificationsSettings);
            var now = DateTime.Now;
            var notificationTime = now + timeToNotification;
            var hour = notificationTime.TimeOfDay.TotalHours;
            // When the start hour is not after the end hour, the night lies within one day: 1 to 7
            // covers 1:00–6:59. Otherwise it spans midnight: 22 to 8 covers 22:00–7:59. Equal
            // hours give no night.
            var isNight = settings.nightModeStartHour <= settings.nightModeEndHour
                ? hour >= settings.nightModeStartHour && hour < settings.nightModeEndHour
                : hour >= settings.nightModeStartHour || hour < settings.nightModeEndHour;
            if (!isNight)
            {
                return timeToNotification;
            }

            // The end of the night falls on the notification's day, or on the next day once
            // passed. A notification at 23:30 with an end hour of 8 moves to 8:00 the next
            // morning.
            var nightEnd = notificationTime.Date.AddHours(settings.nightModeEndHour);
            if (nightEnd < notificationTime)
            {
                nightEnd = nightEnd.AddDays(1);
            }

            return nightEnd - now;
        }
    }
}
