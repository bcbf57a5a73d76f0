/*
 * Contract for a window controller that is initialized with its creating entity and notified on
 * hide and restore.
 */
using Entitas;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface
{
	public interface IWindowController
	{
        void Initialize(Entity creatingEntity);
        void OnHide();
        void OnRestore();
	}
}
