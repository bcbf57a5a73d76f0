/*
 * Contract for a progress bar whose float Fill value can be read and written.
 */
namespace Mahjong.Shared
{
    public interface IProgressBar
    {
        float Fill { set; get; }
    }
}
