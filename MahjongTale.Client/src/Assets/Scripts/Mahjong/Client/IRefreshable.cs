/*
 * One parameterless Refresh call that implementing types provide.
 */
namespace Mahjong.Client
{
	public interface IRefreshable
	{
		void Refresh();
	}
}
