/*
 * Holds a request and response pair. The client sends a language string, and the server replies
 * with a language, a download URL format and a file key.
 */
using MahjongTaleLogic.Communication.Pelsara;

namespace MahjongTaleLogic.Communication.Messages.Gamestate.Content
{
    [PelsaraMessage("content/translations_update_request/1"), ClientMessage]
    public struct TranslationsUpdateRequest : IPelsaraMessage
    {
        public string Language { get; set; }
    }

    [PelsaraMessage("content/translations_update_response/1"), ServerMessage]
    public struct TranslationsUpdateResponse : IPelsaraMessage
    {
        public string Language { get; set; }
        public string DownloadUrlFormat { get; set; }
        public string FileKey { get; set; }
    }
}
