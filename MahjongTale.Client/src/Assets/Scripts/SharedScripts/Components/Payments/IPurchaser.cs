/*
 * An empty marker interface: implementing it adds no members.
 */
namespace Mahjong.Client {

    public interface IPurchaser { }
}
