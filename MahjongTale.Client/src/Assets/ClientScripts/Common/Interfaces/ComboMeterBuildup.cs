namespace Mahjong.Shared
{
	// What a command adds to the combo meter (IComboMeterUpdatingCommand.ComboMeterBuildup); no script here reads it.
	public class ComboMeterBuildup
	{
	}
}
