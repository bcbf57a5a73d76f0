/*
 * An empty interface that declares no members.
 */
namespace Mahjong.Client {

	public interface IActivatable { }
}
