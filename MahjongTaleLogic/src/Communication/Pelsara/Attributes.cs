/*
 * Marker attributes for message structs. Three of them tag a message as client, console or server,
 * and PelsaraMessage carries the id that MessageCatalog.Build maps to the struct. All apply only
 * to structs, and PelsaraMessage is allowed once per struct and is not inherited.
 */
using System;

namespace MahjongTaleLogic.Communication.Pelsara
{
    [AttributeUsage(AttributeTargets.Struct)]
    public class ClientMessageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public class ConsoleMessageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Struct)]
    public class ServerMessageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    public class PelsaraMessageAttribute : Attribute
    {
        public PelsaraMessageAttribute(string messageId)
        {
            MessageId = messageId;
        }
        public string MessageId { get; private set; }
    }
}
