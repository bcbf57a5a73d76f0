/*
 * Two empty interfaces, neither of which declares any member.
 */
namespace Mahjong.Client {

	public interface IEmoticonBar { }

	public interface IEmoticonButton { }
}
