/*
 * Board and tile state. Position, Tile and View carry data; the rest are flags. Board, BoardState,
 * Source, ToBeIgnored and ToBeRandomlyInitialized are tagged for both pools, and all the others
 * for the scene pool only.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;

namespace Mahjong.Shared {

	[Scene]
	public class ActiveComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class BoardComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class BoardStateComponent : IComponent { }

	[Scene]
	public class CollectedComponent : IComponent { }

	[Scene]
	public class CommandStackComponent : IComponent { }

	[Scene]
	public class CommandTimeComponent : IComponent { }

	[Scene]
	public class HintedComponent : IComponent { }

	[Scene]
	public class InteractiveComponent : IComponent { }

	[Scene]
	public class MarkedComponent : IComponent { }

	/// <summary>
	/// Integer grid coordinates of a tile; z is a third axis alongside x and y.
	/// </summary>
	[Scene]
	public class PositionComponent : IComponent {
		public int x;
		public int y;
		public int z;
	}

	[Scene]
	public class ShadowComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class SourceComponent : IComponent { }

	/// <summary>
	/// Tile kind plus its footprint on the grid, sizeX by sizeY cells.
	/// </summary>
	[Scene]
	public class TileComponent : IComponent {
		public TileType Type;
		public int sizeX;
		public int sizeY;
	}

	[Scene]
	public class TileModifiersComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class ToBeIgnoredComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class ToBeRandomlyInitializedComponent : IComponent { }

	[Scene]
	public class ToExecuteCommandComponent : IComponent { }

	/// <summary>
	/// Links the entity to its Unity GameObject; OnboardingPointersUtility reads this position to
	/// place a pointer.
	/// </summary>
	[Scene]
	public class ViewComponent : IComponent {
		public GameObject gameObject;
	}
}
