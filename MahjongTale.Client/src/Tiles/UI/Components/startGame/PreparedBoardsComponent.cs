/*
 * Scene-pool component holding a list of BoardDefinition objects; it is not created here and may
 * be null.
 */
using System.Collections.Generic;
using Entitas;
using MahjongTaleLogic.Communication.Models.Board;
using Mahjong.Shared;

namespace Mahjong.Shared {
	
	[Scene]
	public class PreparedBoardsComponent : IComponent {
		public List<BoardDefinition> boards;
	}
}
