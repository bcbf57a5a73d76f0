/*
 * Board, camera and background components of the scene pool, two of them in the persistent pool as
 * well. Only BoardCameraComponent holds data; the others are field-less flags.
 */
using Entitas;
using UnityEngine;

namespace Mahjong.Client {

	[PersistentAttribute]
	[Scene]
	public class BoardBackgroundComponent : IComponent { }

	[Scene]
	public class BoardCameraComponent : IComponent {
		/// <summary>
		/// A reference to a Unity object: once that camera is destroyed, Unity's equality check
		/// reports it as null.
		/// </summary>
		public Camera camera;
	}

	[PersistentAttribute]
	[Scene]
	public class BoardDefinitionComponent : IComponent { }

	[Scene]
	public class BoardGridComponent : IComponent { }

	[Scene]
	public class BoardGridRendererComponent : IComponent { }

	[Scene]
	public class BoardNumberHolderComponent : IComponent { }

	[Scene]
	public class BoardPaddingComponent : IComponent { }

	[Scene]
	public class CameraOffsetComponent : IComponent { }

	[Scene]
	public class ClearingComponent : IComponent { }

	[Scene]
	public class EffectCameraComponent : IComponent { }

	[Scene]
	public class GameBackgroundComponent : IComponent { }

	[Scene]
	public class GamePositionComponent : IComponent { }

	[Scene]
	public class MatchingHidingObjectComponent : IComponent { }

	[Scene]
	public class PersistBoardSerializationComponent : IComponent { }
}
