/*
 * Single-entity settings component holding two hour values and a TimeSpan. The hours are floats,
 * so fractional hours such as 22.5 can be stored; nothing here checks their range.
 */
using Entitas;
using Entitas.CodeGenerator;
using System;
using Mahjong.Shared;

namespace Mahjong.Client {

    [PersistentAttribute]
	[SingleEntity]
	public class NotificationsSettingsComponent : IComponent {
        
        public float nightModeStartHour;
        public float nightModeEndHour;
        public TimeSpan TimeToEnergyRefillReminder;
    }
}
