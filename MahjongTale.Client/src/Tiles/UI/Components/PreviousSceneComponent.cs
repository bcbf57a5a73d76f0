/*
 * Single-entity scene-pool component storing one scene name as a string.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	[SingleEntity]
	public class PreviousSceneComponent : IComponent {

		public string name;
	}
}
