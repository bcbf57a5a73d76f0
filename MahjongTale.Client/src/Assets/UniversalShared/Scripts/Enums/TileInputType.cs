/*
 * Enum of two tile input types, REGULAR and ALTERNATIVE.
 */
namespace Mahjong.Shared
{
    public enum TileInputType
    {
        REGULAR,
        ALTERNATIVE,
    }
}
