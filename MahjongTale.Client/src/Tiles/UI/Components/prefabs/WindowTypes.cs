/*
 * Window enums: one window type (Error), four content kinds and an empty button type.
 */
namespace Mahjong.Client {

	public enum WindowType {
		Error
	}

	public enum WindowContentType {
		Briefing,
		Collections,
		ForceUpdate,
		PowerUpsMigration
	}

	public enum WindowButtonType { }
}
