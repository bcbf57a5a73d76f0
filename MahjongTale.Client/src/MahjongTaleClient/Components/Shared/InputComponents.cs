/*
 * Input flags in the scene pool, all empty. Each marks an entity as one kind of input, such as a
 * tile, the grid, a hint request, file and board loading or reversing a command.
 */
using Entitas;

namespace Mahjong.Shared {

	[Scene]
	public class ClearBoardInputComponent : IComponent { }

	[Scene]
	public class EditorInactiveLevelAlphaInputComponent : IComponent { }

	[Scene]
	public class FilePathComponent : IComponent { }

	[Scene]
	public class GridInputComponent : IComponent { }

	[Scene]
	public class HintRequestComponent : IComponent { }

	[Scene]
	public class LoadBoardInputComponent : IComponent { }

	[Scene]
	public class LoadFileInputComponent : IComponent { }

	[Scene]
	public class ReverseCommandInputComponent : IComponent { }

	[Scene]
	public class TileInputComponent : IComponent { }
}
