namespace Mahjong.Shared {

	// The message held by UpdateGameInfoMessageComponent; no script here reads or writes its content.
	public class UpdateGameInfoMessage { }
}
