/*
 * An enum with no members, so its only value is default, zero.
 */
namespace Mahjong.Client
{
	public enum GameModeStrategyResult { }
}
