/*
 * An empty interface in Mahjong.Server with no members.
 */
namespace Mahjong.Server {

    public interface IServerNetworkManager { }
}
