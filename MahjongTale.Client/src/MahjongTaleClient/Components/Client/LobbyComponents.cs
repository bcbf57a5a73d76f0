/*
 * Lobby, castle, spot and collections UI components of the scene pool. One holds data, the gacha
 * item type of the collections tab to open; CollectionsTitleComponent is a single-entity flag,
 * which is why the code generator's attributes are imported.
 */
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {

	[Scene]
	public class BriefingOpeningComponent : IComponent { }

	[Scene]
	public class CastleViewComponent : IComponent { }

	[Scene]
	public class ChoosingGameplayTypeComponent : IComponent { }

	[Scene]
	public class CollectedDailyBonusComponent : IComponent { }

	[Scene]
	public class CollectionUnlockComponent : IComponent { }

	[Scene]
	public class CollectionsButtonComponent : IComponent { }

	[Scene]
	public class CollectionsTabButtonComponent : IComponent { }

	[Scene]
	public class CollectionsTabComponent : IComponent { }

	[Scene]
	public class CollectionsTabOpeningComponent : IComponent {
		/// <summary>
		/// Which collections tab to open, chosen by gacha item type.
		/// </summary>
		public GachaItemType type;
	}

	/// <summary>
	/// A field-less single entity: at most one entity may carry it, and GetSingleEntity throws when
	/// two do.
	/// </summary>
	[Scene]
	[SingleEntity]
	public class CollectionsTitleComponent : IComponent { }

	[Scene]
	public class CollectionsWindowComponent : IComponent { }

	[Scene]
	public class GameBackgroundModeSwitchingComponent : IComponent { }

	[Scene]
	public class QuickMissionViewComponent : IComponent { }

	[Scene]
	public class SpawnedRoomsComponent : IComponent { }

	[Scene]
	public class SpotButtonComponent : IComponent { }

	[Scene]
	public class SpotManagerComponent : IComponent { }

	[Scene]
	public class SpotViewComponent : IComponent { }

	[Scene]
	public class SpotsListComponent : IComponent { }

	[Scene]
	public class SpotsListOpeningComponent : IComponent { }

	[Scene]
	public class SwitchingGameDurationComponent : IComponent { }

	[Scene]
	public class UpdateSpotViewComponent : IComponent { }
}
