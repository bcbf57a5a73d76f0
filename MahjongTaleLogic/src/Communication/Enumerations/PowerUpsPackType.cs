/*
 * Power-up bundle kinds, with explicit values from zero to five.
 */
namespace MahjongTaleLogic.Communication.Enumerations
{
    public enum PowerUpsPackType
    {
        BombsBasic = 0,
        ReshufflesBasic = 1,
        HintsBasic = 2,
        MediumPack = 3,
        HugePack = 4,
        Extra = 5,
    }
}
