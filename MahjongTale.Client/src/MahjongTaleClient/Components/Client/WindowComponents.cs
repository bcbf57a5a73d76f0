/*
 * Scene-pool components that describe window entities: what the window is, its content, its texts
 * and extra data. Six of them carry fields (AdditionalComponents, Parameters, TranslationKey,
 * Window, WindowContent, WindowType); the rest are empty flags.
 */
using System.Collections.Generic;
using Entitas;

namespace Mahjong.Client {

	[Scene]
	public class AdditionalComponentsComponent : IComponent {
		/// <summary>
		/// Each entry pairs an int with a component instance. The list is not created here, so it
		/// stays null until a writer assigns it.
		/// </summary>
		public List<Eppy.Tuple<int, IComponent>> components;
	}

	[Scene]
	public class CloseButtonComponent : IComponent { }

	[Scene]
	public class CloseWindowComponent : IComponent { }

	[Scene]
	public class ContentSiblingIndexComponent : IComponent { }

	[Scene]
	public class HardResetWindowComponent : IComponent { }

	[Scene]
	public class InventoryWindowComponent : IComponent { }

	[Scene]
	public class MatchingWindowComponent : IComponent { }

	[Scene]
	public class ParametersComponent : IComponent {
		/// <summary>
		/// Untyped values, so each reader must cast an element back to the type its writer stored;
		/// a wrong cast fails at run time, not at compile time.
		/// </summary>
		public object[] values;
	}

	[Scene]
	public class ResultWindowComponent : IComponent { }

	[Scene]
	public class SettingsWindowComponent : IComponent { }

	[Scene]
	public class TitleTranslationKeyComponent : IComponent { }

	[Scene]
	public class TranslationKeyComponent : IComponent {
		public string value;
	}

	[Scene]
	public class TreasureWindowComponent : IComponent { }

	[Scene]
	public class WindowButtonsComponent : IComponent { }

	[Scene]
	public class WindowComponent : IComponent {
		/// <summary>
		/// Holds the IWindow object itself, linking the entity to the live window it describes.
		/// </summary>
		public IWindow window;
	}

	[Scene]
	public class WindowContentComponent : IComponent {
		public WindowContentType type;
	}

	[Scene]
	public class WindowCreatingComponent : IComponent { }

	[Scene]
	public class WindowSizeComponent : IComponent { }

	[Scene]
	public class WindowTypeComponent : IComponent {
		public WindowType type;
	}

	[Scene]
	public class WithdrawableWindowComponent : IComponent { }
}
