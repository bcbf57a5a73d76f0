namespace Mahjong.Shared {

	// Base of the components that hold a network message of type T (UpdateGameInfoMessageComponent).
	public class NetworkMessageComponent<T> { }
}
