// Stand-in for the vendor's common enumerable helpers (NationalInstruments.EnumerableHelper): the
// extensions the plug-in calls, done for real.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments
{
    public static class EnumerableHelper
    {
        /// <summary>Wraps one item in a sequence.</summary>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            return new[] { item };
        }

        /// <summary>Runs the action on each item in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>Removes every item matching the predicate; returns how many were removed.</summary>
        public static int RemoveWhere<T>(this ICollection<T> items, Func<T, bool> predicate)
        {
            var toRemove = items.Where(predicate).ToList();
            foreach (var item in toRemove)
                items.Remove(item);
            return toRemove.Count;
        }
    
        /// <summary>The value under the key, or the given default when the key is missing.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
            => dictionary.TryGetValue(key, out var value) ? value : defaultValue;
}
}
