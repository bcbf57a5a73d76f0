/*
 * Console message carrying one serialized chunk, a message id and a last-chunk flag. Unlike the
 * others, its route has no version suffix.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Debug
{
    [PelsaraMessage("multipart"), ConsoleMessage]
    public struct MultipartMessage : IPelsaraMessage
    {
        public string MessageId { get; set; }
        public string SerializedChunk { get; set; }
        public bool LastChunk { get; set; }
    }
}
