/*
 * Client message carrying the requested nickname string as its only field.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Player
{
    [PelsaraMessage("player/set_nickname/1"), ClientMessage]
    public struct SetNicknameMessage : IPelsaraMessage
    {
        public string Nickname { get; set; }
    }
}
