/*
 * Scene-pool component that carries one BoardDefinition and is also marked with
 * PersistentAttribute.
 */
using Entitas;
using MahjongTaleLogic.Communication.Models.Board;
using Mahjong.Shared;

namespace Mahjong.Shared {
	[PersistentAttribute]
	[Scene]
	public class NextBoardLoadedComponent : IComponent {
		public BoardDefinition board;
	}
}
