/*
 * Scene-pool component, also marked persistent, holding one integer score value.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Shared {
	
	[Scene]
    [PersistentAttribute]
	public class ScoreComponent : IComponent {
		public int value;
	}
}
