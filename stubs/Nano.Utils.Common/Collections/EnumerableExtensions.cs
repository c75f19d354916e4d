// Stand-in for the Nano.Utils.Common library, which cannot be had here: only the members this project calls.
using System;
using System.Collections.Generic;

namespace Nano.Utils.Common.Collections
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The elements with the greatest key.
        /// </summary>
        public static IEnumerable<T> MaxByReplacement<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var comparer = Comparer<TKey>.Default;
            var best = new List<T>();
            TKey bestKey = default(TKey);
            foreach (T item in source)
            {
                TKey key = keySelector(item);
                int comparison = best.Count == 0 ? 1 : comparer.Compare(key, bestKey);
                if (comparison > 0)
                {
                    best.Clear();
                    bestKey = key;
                }
                if (comparison >= 0)
                {
                    best.Add(item);
                }
            }
            return best;
        }
    }
}
