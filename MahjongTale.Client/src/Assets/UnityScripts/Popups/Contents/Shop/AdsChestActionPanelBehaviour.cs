/*
 * Drives the ad-chest button panel, which shows exactly one of three objects. The unavailable
 * object shows when no ad can play, the active object when the cooldown has passed, and otherwise
 * the waiting object with an hh:mm:ss countdown. The state is recomputed on Start and each time a
 * SecondsElapsed entity is added to the persistent pool; OnDestroy removes that subscription. The
 * cooldown comes from a unix timestamp stored in PlayerPrefs and the client-config
 * AdGachaOpenInterval. Entering the waiting state schedules a local notification for when the
 * chest becomes available.
 */
using Entitas;
using SharedScripts.Utilities;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace UnityScripts.Popups.Contents.Shop
{
    using Mahjong.Client;
    using Mahjong.Shared;
    using SharedScripts.Components.ClientConfig;

    public class AdsChestActionPanelBehaviour : MonoBehaviour
    {
        [SerializeField] private GameObject _activeObject;
        [SerializeField] private GameObject _waitingObject;
        [SerializeField] private GameObject _unavailableObject;
        [SerializeField] private Text _timeLeftCounter;

        private void Start()
        {
            Pools.persistent.GetGroup(PersistentMatcher.SecondsElapsed).OnEntityAdded += OnSecondElapsed;
            UpdatePanelState();
        }

        private void OnSecondElapsed(Group group, Entity entity, int index, IComponent component)
        {
            UpdatePanelState();
        }

        private void UpdatePanelState()
        {
            if (!AdvertisementPlayingSystem.IsAdAvailable())
            {
                _activeObject.SetActive(false);
                _waitingObject.SetActive(false);
                _unavailableObject.SetActive(true);
                return;
            }

            var timeToNextGacha = GetTimeToNextAdGacha();
            var alreadyActive = _activeObject.activeInHierarchy;

            // Already showing the active object and still ready, so nothing changes this tick.
            if (timeToNextGacha <= TimeSpan.Zero && alreadyActive)
            {
                return;
            }

            if (timeToNextGacha <= TimeSpan.Zero && !alreadyActive)
            {
                _activeObject.SetActive(true);
                _waitingObject.SetActive(false);
                _unavailableObject.SetActive(false);
            }
            else
            {
                var alreadyWaiting = _waitingObject.activeInHierarchy;

                // The notification is scheduled only on the transition into waiting, not on every
                // second of the countdown.
                if (timeToNextGacha > TimeSpan.Zero && !alreadyWaiting)
                {
                    _activeObject.SetActive(false);
                    _waitingObject.SetActive(true);
                    _unavailableObject.SetActive(false);
                    TryAddNextAdChestAvailableNotification();
                }

                // Only Hours, Minutes and Seconds are shown, so whole days are not displayed. 3725
                // seconds shows as 01:02:05.
                _timeLeftCounter.text = string.Format("{0:00}:{1:00}:{2:00}", timeToNextGacha.Hours, timeToNextGacha.Minutes, timeToNextGacha.Seconds);
            }
        }

        /// <summary>
        /// Returns zero when no timestamp is stored or the interval has passed. Otherwise it
        /// returns the remaining seconds. Example: interval 14400, last shown 1000, now 5000 leaves
        /// 14400 - 4000 = 10400 s, displayed as 02:53:20.
        /// </summary>
        public static TimeSpan GetTimeToNextAdGacha()
        {
            var keyExisted = PlayerPrefs.HasKey("LAST_AD_SHOWN_TIMESTAMP");

            if (!keyExisted)
            {
                return TimeSpan.Zero;
            }

            var lastAdShowTime = PlayerPrefs.GetInt("LAST_AD_SHOWN_TIMESTAMP");

            var now = DateTime.Now.GetUnixTime();
            var adGachaOpenInterval = Pools.persistent.clientConfig.ClientConfig.AdGachaOpenInterval;

            if (now - lastAdShowTime >= adGachaOpenInterval)
            {
                return TimeSpan.Zero;
            }

            return TimeSpan.FromSeconds(adGachaOpenInterval - (now - lastAdShowTime));
        }

        private void TryAddNextAdChestAvailableNotification()
        {
            var time = GetTimeToNextAdGacha();
            // The remaining time is passed through GetValidNotificationTime before the
            // notification entity is created.
            var validTime = time.GetValidNotificationTime();
            Pools.persistent.CreateEntity().AddLocalNotification(validTime, LocalNotificationType.AdChestAvailable, "ad_chest");
        }

        private void OnDestroy()
        {
            Pools.persistent.GetGroup(PersistentMatcher.SecondsElapsed).OnEntityAdded -= OnSecondElapsed;
        }
    }
}
