/*
 * Single-entity scene-pool component that holds one IEmoticonBar reference.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {
	
	[Scene]
	[SingleEntity]
	public class EmoticonBarComponent : IComponent {
		public IEmoticonBar bar;
	}
}
