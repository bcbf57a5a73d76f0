/*
 * Enum for a join update, either PlayerJoined or PlayerLeft.
 */
namespace Mahjong.Shared
{
	public enum JoinUpdateType
	{
	    PlayerJoined,
	    PlayerLeft
    }
}
