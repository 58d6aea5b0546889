/*
 * Two small sequence helpers: Do runs an action on each item in turn, and SortBy returns a new
 * sorted list ordered by a less-than predicate.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public static class EnumerableExtensions
    {
        public static void Do<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static List<T> SortBy<T>(this IEnumerable<T> items, Func<T, T, bool> less)
        {
            var sorted = items.ToList();
            // Turns the strict less-than into a comparison: -1 if a is less, 1 if b is less,
            // otherwise 0. List.Sort is not stable, so items that compare equal may come back in
            // any order.
            sorted.Sort((a, b) => less(a, b) ? -1 : less(b, a) ? 1 : 0);
            return sorted;
        }
    }
}
