/*
 * Scene-pool component that carries one string of data; no parsing or format rules apply here.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Shared {
	
	[Scene]
	public class SerializedDataComponent : IComponent {
		public string data;
	}
}
