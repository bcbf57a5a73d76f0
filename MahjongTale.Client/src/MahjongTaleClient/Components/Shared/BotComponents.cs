/*
 * Bot state flags, all empty and all tagged for both the persistent and the scene pools.
 */
using Entitas;

namespace Mahjong.Shared {

	[PersistentAttribute]
	[Scene]
	public class BotBoardEffectInfoComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class BotCollectingComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class BotComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class BotInfoComponent : IComponent { }
}
