/*
 * Collection helpers: a null-tolerant dictionary lookup with a fallback value, an order-sensitive
 * hash of a sequence's contents, an empty-array check, and ForEach over any sequence.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Extensions;

public static class EnumerableExtensions
{
    public static TValue GetByKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionnary, TKey key, TValue valueIfNotFound = default)
    {
        if (dictionnary == null)
            return valueIfNotFound;

        return dictionnary.TryGetValue(key, out TValue value) ? value : valueIfNotFound;
    }

    public static int GetHashCodeContent<T>(IEnumerable<T> list)
    {
        if (list == null)
        {
            // A null list hashes to 0, whereas an empty one hashes to the seed 19.
            return 0;
        }

        const int seed = 19;
        const int modifier = 31;

        unchecked
        {
            int hash = seed;
            foreach (var item in list)
            {
                // Order matters: items hashing to 1 then 2 give (19*31+1)*31+2 = 18292; overflow
                // wraps silently inside the unchecked block.
                hash = (hash * modifier) + item.GetHashCode();
            }

            return hash;
        }
    }

    public static bool IsNullOrEmpty<T>(this T[] array) => array == null || array.Length == 0;

    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        if (items is null)
        {
            throw new ArgumentNullException("items");
        }

        if (action is null)
        {
            throw new ArgumentNullException("action");
        }

        foreach (var item in items)
        {
            action(item);
        }
    }
}
