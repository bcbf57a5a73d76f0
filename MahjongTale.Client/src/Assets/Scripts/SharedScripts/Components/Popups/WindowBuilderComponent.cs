/*
 * Scene-pool component pairing an IWindowBuilder reference with an integer Order value.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	public class WindowBuilderComponent : IComponent {
		public IWindowBuilder Window;
		public int Order;
	}
}
