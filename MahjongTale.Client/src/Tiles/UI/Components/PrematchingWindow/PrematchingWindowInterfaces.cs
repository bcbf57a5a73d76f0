/*
 * Three empty interfaces, none of which declares a member.
 */
namespace Mahjong.Client {

    public interface IChoosable { }

    public interface IGameDurationButton { }

    public interface IPrematchingWindow { }
}
