/*
 * A marker interface with no members, implemented by each message struct shown here.
 */
namespace MahjongTaleLogic.Communication.Pelsara
{
    public interface IPelsaraMessage
    {
    }
}
