/*
 * Scene-pool component pairing a GameplayType value with its IActivatable button.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	public class ChooseGameplayTypeButtonComponent : IComponent {

		public GameplayType type;
		public IActivatable button;
	}
}
