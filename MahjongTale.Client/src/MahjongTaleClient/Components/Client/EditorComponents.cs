/*
 * Level editor components, in their own Editor namespace. All are empty scene-pool flags marking
 * editor inputs, pickers and counters.
 */
using Entitas;

namespace Mahjong.Client.Editor {

	/// <summary>
	/// With no fields, it only marks an entity.
	/// </summary>
	[Scene]
	public class DeterminingTileTypeWindowComponent : IComponent { }

	[Scene]
	public class EditorBoardPointerMoveComponent : IComponent { }

	[Scene]
	public class EditorBoardSizeInputComponent : IComponent { }

	[Scene]
	public class EditorFieldHighlightComponent : IComponent { }

	[Scene]
	public class EditorLevelIndicatorComponent : IComponent { }

	[Scene]
	public class EditorTileSizeInputComponent : IComponent { }

	[Scene]
	public class EditorTileSizePickerComponent : IComponent { }

	[Scene]
	public class RandomizeMapTilesToggleComponent : IComponent { }

	[Scene]
	public class SaveFileInputComponent : IComponent { }

	[Scene]
	public class TileCounterComponent : IComponent { }

	[Scene]
	public class TilesWithSameSymbolCounterComponent : IComponent { }
}
