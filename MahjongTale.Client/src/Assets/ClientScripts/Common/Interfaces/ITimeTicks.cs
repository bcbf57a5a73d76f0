/*
 * Contract for an object carrying a readable and writable long TimeTicks value.
 */
namespace Mahjong.Shared
{
    public interface ITimeTicks
    {
        long TimeTicks { get; set; }
    }
}
