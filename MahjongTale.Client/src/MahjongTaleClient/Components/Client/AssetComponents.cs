/*
 * Markers for asset bundles and graphics repositories, in the persistent pool, the scene pool or
 * both. Every class here is empty, so each one is only a flag that generated code exposes as an
 * is-property. No bundle or repository data is held in these components themselves.
 */
using Entitas;

namespace Mahjong.Client {

	/// <summary>
	/// Listed under both pools, so each pool gets its own index for it and entities of either pool
	/// can carry it.
	/// </summary>
	[PersistentAttribute]
	[Scene]
	public class AssetBundleComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class AssetBundleDownloadProgressComponent : IComponent { }

	[Scene]
	public class AssetsToLoadComponent : IComponent { }

	[PersistentAttribute]
	public class AvatarFramesAssetBundleComponent : IComponent { }

	[PersistentAttribute]
	public class AvatarGraphicsRepositoryComponent : IComponent { }

	[PersistentAttribute]
	public class BoardBackgroundAssetBundleComponent : IComponent { }

	/// <summary>
	/// This class and GameUiAssetBundle lack the Component suffix, so their generated members keep
	/// the class name as written.
	/// </summary>
	[PersistentAttribute]
	public class DownloadingSettings : IComponent { }

	[PersistentAttribute]
	public class EmoticonsAssetBundleComponent : IComponent { }

	[PersistentAttribute]
	public class EmoticonsGraphicsRepositoryComponent : IComponent { }

	[PersistentAttribute]
	public class GameBackgroundAssetBundleComponent : IComponent { }

	[PersistentAttribute]
	public class GameGraphicsRepositoryComponent : IComponent { }

	[PersistentAttribute]
	public class GameUiAssetBundle : IComponent { }

	[PersistentAttribute]
	public class LoadedAvatarsComponent : IComponent { }

	[PersistentAttribute]
	public class MissionTypesAssetBundleComponent : IComponent { }

	[PersistentAttribute]
	public class MissionTypesRepositoryComponent : IComponent { }

	[PersistentAttribute]
	public class TileBackgroundsAssetBundleComponent : IComponent { }

	[PersistentAttribute]
	public class TileGraphicsRepositoryComponent : IComponent { }

	[PersistentAttribute]
	public class TileSymbolsAssetBundleComponent : IComponent { }
}
