/*
 * Contract for a command with an Execute step that returns a bool, and a Reverse step.
 */
namespace Mahjong.Shared
{
	public interface IReversibleCommand
	{
        bool Execute();
        void Reverse();
	}
}
