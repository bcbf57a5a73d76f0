/*
 * An empty interface with no members to implement.
 */
namespace Mahjong.Client {

	public interface IResourcesBar { }
}
