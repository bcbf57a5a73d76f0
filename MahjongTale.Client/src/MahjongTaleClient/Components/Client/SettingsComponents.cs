/*
 * Settings flags, all empty, so an entity holds no setting value through them, only whether it
 * carries the component. Every class here is tagged [PersistentAttribute] except
 * DeveloperSettingsComponent, which is [Scene].
 */
using Entitas;

namespace Mahjong.Client {

	[PersistentAttribute]
	public class AdvertisementLimitsComponent : IComponent { }

	[PersistentAttribute]
	public class AdvertisementPacksComponent : IComponent { }

	[PersistentAttribute]
	public class AdvertisementSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class AnimationSchemasComponent : IComponent { }

	[PersistentAttribute]
	public class AppsflyerSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class AvatarFrameSettingComponent : IComponent { }

	[PersistentAttribute]
	public class CurrentAvatarFrameComponent : IComponent { }

	[PersistentAttribute]
	public class CurrentGameDurationComponent : IComponent { }

	[PersistentAttribute]
	public class CurrentGameplayTypeComponent : IComponent { }

	[PersistentAttribute]
	public class DefaultGameBackgroundsComponent : IComponent { }

	/// <summary>
	/// Unlike the rest of this file, this one belongs to the scene pool, so it is looked up through
	/// Pools.scene and not through the persistent pool.
	/// </summary>
	[Scene]
	public class DeveloperSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class GameBackgroundSettingComponent : IComponent { }

	[PersistentAttribute]
	public class TileSymbolSettingComponent : IComponent { }

	[PersistentAttribute]
	public class TipsSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class TooltipSettingsComponent : IComponent { }

	[PersistentAttribute]
	public class UnlockingLocationComponent : IComponent { }

	[PersistentAttribute]
	public class WindowsSettingsComponent : IComponent { }
}
