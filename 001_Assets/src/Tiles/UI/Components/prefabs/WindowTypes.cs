namespace Mahjong.Client {

	public enum WindowType {
		Error
	}

	public enum WindowContentType { }

	public enum WindowButtonType { }
}
