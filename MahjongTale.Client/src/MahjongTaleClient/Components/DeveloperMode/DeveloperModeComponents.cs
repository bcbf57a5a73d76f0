/*
 * Developer-mode flags. CustomMissionConfiguration and LoadedFromConsole are tagged for both the
 * persistent and the scene pools, and DebugPanel for the scene pool only.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Components.DeveloperMode {

	[PersistentAttribute]
	[Scene]
	public class CustomMissionConfigurationComponent : IComponent { }

	[Scene]
	public class DebugPanelComponent : IComponent { }

	[PersistentAttribute]
	[Scene]
	public class LoadedFromConsoleComponent : IComponent { }
}
