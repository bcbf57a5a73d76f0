/*
 * Declares two scene-pool components, each holding one Unity GameObject prefab reference.
 */
using Entitas;
using UnityEngine;
using Mahjong.Shared;

namespace Mahjong.Client {
    
    [Scene]
    public class BoardBackgroundPrefabComponent : IComponent {
        public GameObject prefab;
    }

	[Scene]
	public class GameUiPrefabComponent : IComponent {
		public GameObject prefab;
	}
}
