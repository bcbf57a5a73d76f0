/*
 * Returns the value stored under a key, or the given fallback, which is the type's default when
 * omitted, if the key is absent.
 */
using System.Collections.Generic;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class DictionaryExtensions
    {
        public static TValue GetByKeyOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
        {
            // ContainsKey throws on a null key.
            return dictionary.ContainsKey(key)
                ? dictionary[key]
                : defaultValue;
        }
    }
}
