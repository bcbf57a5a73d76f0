/*
 * One board tile: its type, 3D position, size and modifiers. Value equality covers type, position
 * and size only, and Modifiers is left out of both Equals and GetHashCode, so tiles that differ
 * only in modifiers compare equal.
 */
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.Board
{
    public class TileDefinition
    {
        public TileType Type { get; set; }
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public int PositionZ { get; set; }
        public int SizeX { get; set; }
        public int SizeY { get; set; }
        public TileModifiers Modifiers { get; set; }
        protected bool Equals(TileDefinition other)
        {
            return Type == other.Type && PositionX == other.PositionX && PositionY == other.PositionY && PositionZ == other.PositionZ && SizeX == other.SizeX && SizeY == other.SizeY;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((TileDefinition) obj);
        }
        public override int GetHashCode()
        {
            // Multiply-by-397-and-xor combining; unchecked lets the product wrap rather than
            // throw. E.g. Type 0, X 1, Y 2: (0*397)^1 = 1, then (1*397)^2 = 399.
            unchecked
            {
                int hashCode = (int) Type;
                hashCode = (hashCode*397) ^ PositionX;
                hashCode = (hashCode*397) ^ PositionY;
                hashCode = (hashCode*397) ^ PositionZ;
                hashCode = (hashCode*397) ^ SizeX;
                hashCode = (hashCode*397) ^ SizeY;
                return hashCode;
            }
        }
    }
}
