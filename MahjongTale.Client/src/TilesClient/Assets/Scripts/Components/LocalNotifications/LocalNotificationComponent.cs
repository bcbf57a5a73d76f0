/*
 * Component with no pool attribute describing one notification: a TimeSpan delay, a
 * LocalNotificationType and a profile string.
 */
using System;
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {
    
    [PersistentAttribute]
	public class LocalNotificationComponent : IComponent {

		public TimeSpan timeToNotification;
		public LocalNotificationType type;
		public string notificationProfile;
	}
}
