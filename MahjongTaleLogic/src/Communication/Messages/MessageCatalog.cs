/*
 * Maps message id strings to the struct types in this assembly that carry a PelsaraMessage
 * attribute, and turns a JSON payload into the type named by an id. Build scans the assembly once
 * by reflection and throws on any repeated id. After that, the indexer and Deserialize only read
 * the map, and Dispose empties it, after which every lookup returns null.
 */
using System;
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Pelsara;
using Newtonsoft.Json;
namespace MahjongTaleLogic.Communication.Messages
{
    using MessagesTypesMap = IDictionary<string, Type>;
    public class MessageCatalog : IDisposable
    {
        readonly MessagesTypesMap _messageIdToMessageType = new Dictionary<string, Type>();
        /// <summary>
        /// Private, so a catalog can only be created through Build, which fills the map.
        /// </summary>
        MessageCatalog()
        {
        }
        public static MessageCatalog Build()
        {
            var catalog = new MessageCatalog();
            var types = typeof(MessageCatalog).Assembly.GetTypes();
            foreach (var type in types)
            {
                // Reads only the attribute declared on the type itself; types without one are
                // skipped.
                var attributes = type.GetCustomAttributes(typeof(PelsaraMessageAttribute), false);
                if (attributes.Length == 0)
                {
                    continue;
                }
                var pelsaraMessageAttribute = (PelsaraMessageAttribute)attributes[0];
                if (pelsaraMessageAttribute != null && !catalog._messageIdToMessageType.ContainsKey(pelsaraMessageAttribute.MessageId))
                {
                    catalog._messageIdToMessageType[pelsaraMessageAttribute.MessageId] = type;
                }
                else if (pelsaraMessageAttribute != null)
                {
                    // A second type with an id already in the map stops the whole build, e.g. two
                    // structs both tagged envelope/1.
                    throw new ArgumentException("Duplicate messageId: " + pelsaraMessageAttribute.MessageId);
                }
            }
            return catalog;
        }
        public void Dispose()
        {
            _messageIdToMessageType.Clear();
        }
        public Type this[string messageId]
        {
            get
            {
                // Unknown ids give null instead of throwing; a null id throws from the
                // dictionary's ContainsKey.
                return _messageIdToMessageType.ContainsKey(messageId) ? _messageIdToMessageType[messageId] : null;
            }
        }
        public IEnumerable<string> MessageIds => _messageIdToMessageType.Keys;
        public IPelsaraMessage Deserialize(string messageId, string payload)
        {
            // The result is cast with as, so anything that does not deserialize to an
            // IPelsaraMessage comes back as null instead of throwing.
            return JsonConvert.DeserializeObject(payload, this[messageId]) as IPelsaraMessage;
        }
    }
}
