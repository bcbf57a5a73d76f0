/*
 * An exception that carries only a message text, with no inner exception.
 */
using System;

namespace MahjongTaleLogic.Communication.Pelsara.Exceptions
{
    public class CorruptedMessageException : Exception
    {
        public CorruptedMessageException(string message)
            : base(message)
        {
        }
    }
}
