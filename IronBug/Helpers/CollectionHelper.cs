using System.Collections.Generic;
using System.Linq;

namespace IronBug.Helpers
{
    public static class CollectionHelper
    {
        /// <summary>
        /// Adds each item (for a dictionary, a key already there throws, as Add does).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Add(item);
            }
        }

        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                collection.Remove(item);
            }
        }

        /// <summary>
        /// Adds the entries whose key is not in the dictionary yet; the others keep their value.
        /// </summary>
        public static void AddRangeNewOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items.Where(i => !dictionary.ContainsKey(i.Key)).ToList())
            {
                dictionary.Add(item);
            }
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
