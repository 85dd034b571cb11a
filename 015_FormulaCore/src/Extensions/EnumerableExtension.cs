using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.Collections.Generic.IEnumerable{T}"/>
    /// </summary>
    public static class EnumerableExtension
    {
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> property)
        {
            // Keeps the first item in each key group, in order of first appearance.
            return items.GroupBy(property).Select(x => x.First());
        }

        public static IReadOnlyCollection<T> AsReadOnly<T>(this IEnumerable<T> items)
        {
            // The array is a snapshot, so later changes to the source are not reflected.
            return new ReadOnlyCollection<T>(items.ToArray());
        }

        public static IReadOnlyDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> items)
        {
            // This is a wrapper; later changes to the dictionary show through.
            return new ReadOnlyDictionary<TKey, TValue>(items);
        }

        /// <summary>
        /// Expands the given item
        /// </summary>
        /// <typeparam name="T">The type of the item</typeparam>
        /// <param name="item">The item to extend</param>
        /// <returns>
        /// an IEnumerable which has a single item (the item given)
        /// </returns>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
		/// Performs an action on each item of source and returns that source
		/// </summary>
		/// <typeparam name="T">Type of enumerated object</typeparam>
		/// <param name="items">Enumerable to enumerate</param>
		/// <param name="action">Action to perform on each item</param>
		/// <returns>Equivalent to the enumerable passed to source</returns>
		/// <remarks>Delays execution until your enumerate the results</remarks>
		public static IEnumerable<T> ForEachInvoke<T>(this IEnumerable<T> items, Action<T> action = null)
        {
            // Null input acts as empty; each action runs only as the result is enumerated, and
            // runs again on every re-enumeration.
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                action?.Invoke(item);
                yield return item;
            }
        }

        public static void ImmediatelyForEachInvoke<T>(this IEnumerable<T> items, Action<T> action = null)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                action?.Invoke(item);
            }
        }

        public static void UpdateCollection<T>(this IList<T> collection, IEnumerable<T> targets)
        {
            if (collection == null || targets == null)
            {
                return;
            }
                
            // Adds before removing, so the list never becomes empty when targets has items; the
            // old items are the first count entries.
            int count = collection.Count;
            foreach (T item in targets)
            {
                collection.Add(item);
            }

            while (count-- > 0)
            {
                collection.RemoveAt(0);
            }
        }
    }
}
