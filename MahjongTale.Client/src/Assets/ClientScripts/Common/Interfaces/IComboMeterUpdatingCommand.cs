/*
 * Contract for a command that exposes a ComboMeterBuildup value.
 */
namespace Mahjong.Shared
{
	public interface IComboMeterUpdatingCommand
	{
        ComboMeterBuildup ComboMeterBuildup { get; }
	}
}
