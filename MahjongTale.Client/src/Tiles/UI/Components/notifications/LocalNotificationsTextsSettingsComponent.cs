/*
 * Single-entity component mapping each LocalNotificationType to a pair of strings held in an Eppy
 * Tuple. The meaning of each string in the pair is not set here.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;
using Eppy;

namespace Mahjong.Client {
    
    [PersistentAttribute]
	[SingleEntity]
	public class LocalNotificationsTextsSettingsComponent : IComponent {

        public Dictionary<LocalNotificationType, Tuple<string, string>> localNotificationsIDS;
	}
}
