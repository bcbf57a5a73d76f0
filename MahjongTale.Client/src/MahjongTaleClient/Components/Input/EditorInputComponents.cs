/*
 * Empty scene-pool flag marking an editor level-colouring picker input.
 */
using Entitas;

namespace Assets.Scripts.SharedScripts.Components.Input {

	[Scene]
	public class EditorLevelColoringPickerInputComponent : IComponent { }
}
