/*
 * A Dictionary subclass marked Serializable that adds no members of its own.
 */
using System;
using System.Collections.Generic;

namespace Mahjong.Client {

	[Serializable]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue> { }
}
