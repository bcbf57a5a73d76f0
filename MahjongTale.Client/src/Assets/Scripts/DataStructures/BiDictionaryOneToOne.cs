/*
 * A one-to-one map held as two dictionaries, one for each direction.
 */
using System.Collections;
using System.Collections.Generic;

namespace Mahjong.Shared.DataStructures
{
    // A one-to-one map kept in both directions (ServerConnectionsLookupComponent.byPlayerId).
    public class BiDictionaryOneToOne<TFirst, TSecond> : IBiDictionary
    {
        private readonly Dictionary<TFirst, TSecond> _firstToSecond = new Dictionary<TFirst, TSecond>();
        private readonly Dictionary<TSecond, TFirst> _secondToFirst = new Dictionary<TSecond, TFirst>();

        /// <summary>
        /// Both maps are reachable only as non-generic IDictionary views. A write through one view
        /// does not change the other.
        /// </summary>
        IDictionary IBiDictionary.FirstToSecond { get { return _firstToSecond; } }
        IDictionary IBiDictionary.SecondToFirst { get { return _secondToFirst; } }
    }
}
