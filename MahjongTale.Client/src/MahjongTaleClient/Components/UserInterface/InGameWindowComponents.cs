/*
 * In-game window components in the scene pool. InGameWindow carries the window prefab; the rest
 * are empty flags.
 */
using Entitas;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface {

	[Scene]
	public class DoNotHideWindowUnderneath : IComponent { }

	[Scene]
	public class DummyContentComponent : IComponent { }

	[Scene]
	public class InGameWindowComponent : IComponent {
		/// <summary>
		/// The prefab for the window, which a reader can instantiate.
		/// </summary>
		public GameObject prefab;
	}

	[Scene]
	public class InGameWindowOrderComponent : IComponent { }

	[Scene]
	public class OutOfCoinsWindowComponent : IComponent { }
}
