/*
 * An empty marker interface that declares no members.
 */
namespace Mahjong.Client {

    public interface IBuyingGachaButton { }
}
