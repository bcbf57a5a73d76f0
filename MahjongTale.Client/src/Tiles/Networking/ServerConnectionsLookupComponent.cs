/*
 * Holds two lookups of connection managers: a dictionary keyed by integer connection id, and a
 * one-to-one bidirectional map keyed by uint player id. Neither is created here.
 */
using System.Collections.Generic;
using Entitas;
using Mahjong.Shared;
using Mahjong.Shared.DataStructures;

namespace Mahjong.Server {

    [PersistentAttribute]
    public class ServerConnectionsLookupComponent : IComponent {

        public Dictionary<int, IConnectionManager> byConnectionId;
        public BiDictionaryOneToOne<uint, IConnectionManager> byPlayerId;
    }
}
