/*
 * User-interface components in the scene pool. Each one marks an entity as a particular widget or
 * bar, such as the UI camera, the lobby canvas or the experience bar. PowerUpTypeComponent is the
 * only one that carries data; all the others are empty flags whose presence is their whole
 * meaning.
 */
using Entitas;
using MahjongTaleLogic.Communication.Enumerations;

namespace Mahjong.Client {

	[Scene]
	public class AnimatedBarComponent : IComponent { }

	[Scene]
	public class BoardEffectIconComponent : IComponent { }

	[Scene]
	public class DailyBonusButtonComponent : IComponent { }

	[Scene]
	public class DeveloperRefreshableComponent : IComponent { }

	[Scene]
	public class EnabledForFirstTimeComponent : IComponent { }

	[Scene]
	public class ExperienceBarComponent : IComponent { }

	[Scene]
	public class LoadingBarComponent : IComponent { }

	[Scene]
	public class LobbyCanvasComponent : IComponent { }

	[Scene]
	public class NicknameFieldComponent : IComponent { }

	[Scene]
	public class PlayerAvatarPictureComponent : IComponent { }

	/// <summary>
	/// Ties a UI entity to a single power-up kind through the shared PowerUpType enumeration.
	/// </summary>
	[Scene]
	public class PowerUpTypeComponent : IComponent {
		/// <summary>
		/// One PowerUpType value per entity; to show two kinds, two entities are needed.
		/// </summary>
		public PowerUpType type;
	}

	[Scene]
	public class RaceOrderUiComponent : IComponent { }

	[Scene]
	public class RaceTrackUiComponent : IComponent { }

	[Scene]
	public class RankingHolderComponent : IComponent { }

	[Scene]
	public class RankingPositionComponent : IComponent { }

	[Scene]
	public class RewardGachaIconComponent : IComponent { }

	[Scene]
	public class RewardPointsBarComponent : IComponent { }

	[Scene]
	public class ScoreLabelComponent : IComponent { }

	[Scene]
	public class ScrollableComponent : IComponent { }

	[Scene]
	public class SettingsButtonComponent : IComponent { }

	[Scene]
	public class TipsFieldComponent : IComponent { }

	[Scene]
	public class TooltipComponent : IComponent { }

	[Scene]
	public class UIBarComponent : IComponent { }

	[Scene]
	public class UICameraComponent : IComponent { }

	[Scene]
	public class UserInterfaceComponent : IComponent { }
}
