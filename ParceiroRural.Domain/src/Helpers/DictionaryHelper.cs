/*
 * Removes every item matching a predicate from a collection.
 */
using IronBug.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class DictionaryHelper
    {
        public static void RemoveAll<T>(this ICollection<T> source, Func<T, bool> predicate)
        {
            // Copying the matches first avoids changing the collection while enumerating it.
            var toDelete = source.Where(predicate).ToArray();
            source.RemoveRange(toDelete);
        }
    }
}
