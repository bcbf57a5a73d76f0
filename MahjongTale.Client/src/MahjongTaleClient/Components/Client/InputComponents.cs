/*
 * Scene-pool input components. Only ChangeSceneInputComponent carries data, a scene name; the
 * others are flags.
 */
using Entitas;

namespace Mahjong.Client {

	[Scene]
	public class ApplyInputComponent : IComponent { }

	[Scene]
	public class ChangeSceneInputComponent : IComponent {
		public string name;
	}

	[Scene]
	public class DirectionalInputComponent : IComponent { }

	[Scene]
	public class InputBackComponent : IComponent { }

	[Scene]
	public class InputStatusComponent : IComponent { }

	[Scene]
	public class LoadMapInputComponent : IComponent { }
}
