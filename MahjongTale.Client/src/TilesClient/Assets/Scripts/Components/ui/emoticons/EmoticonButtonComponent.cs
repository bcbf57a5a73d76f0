/*
 * Scene-pool component that attaches an IEmoticonButton reference to an entity.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {
	
	[Scene]
	public class EmoticonButtonComponent : IComponent {
		public IEmoticonButton button;
	}
}
