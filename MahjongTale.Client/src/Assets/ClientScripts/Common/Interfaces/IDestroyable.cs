/*
 * Contract for an element that is destroyed through a single DestroyElement call.
 */
namespace Mahjong.Shared
{
	public interface IDestroyable
	{
        void DestroyElement();
	}
}
