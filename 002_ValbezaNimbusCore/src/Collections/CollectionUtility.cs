/*
 * Static helpers that turn one sequence into another by upcasting, filtering, sorting, converting
 * or copying into an array. CreateDownCastEnumerable, ConvertAll and BuildFilteredEnumerable are
 * iterators, so they read the source only as the result is enumerated, while Sort and ToArray copy
 * the whole source at once. Filter checks its arguments at the call and then hands off to the lazy
 * BuildFilteredEnumerable, and ConvertAllToArray chains ConvertAll into ToArray.
 */
using System;
using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.Collections
{
    /// <summary>
    /// Provides helpful utility functions for transforming lists.
    /// </summary>
    public static class CollectionUtility
    {
        /// <summary>
        /// The where constraint guarantees each cast from TDerived to TBase succeeds; being an
        /// iterator, a null list throws only when enumeration starts.
        /// </summary>
        public static IEnumerable<TBase> CreateDownCastEnumerable<TBase, TDerived>(IEnumerable<TDerived> list)
            where TDerived : TBase
        {
            foreach (TDerived f in list)
            {
                TBase result = (TBase)f;
                yield return result;
            }
        }

        public static IEnumerable<T> Filter<T>(IEnumerable<T> list, Predicate<T> predicate)
        {
            // A null predicate returns the list itself before list is checked, so a null list with
            // a null predicate comes back as null instead of throwing.
            if (predicate == null)
            {
                return list;
            }
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            // The null check sits outside the iterator, so a null list throws here at the call and
            // not on first enumeration.
            return BuildFilteredEnumerable(list, predicate);
        }

        public static IEnumerable<T> Sort<T>(IEnumerable<T> list, Comparison<T> comparison)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            // Sorting works on a copy, leaving the source untouched; without a comparison,
            // List.Sort uses T's default comparer.
            List<T> sortableList = new List<T>(list);
            if (comparison == null)
            {
                sortableList.Sort();
            }
            else
            {
                sortableList.Sort(comparison);
            }
            return sortableList;
        }

        private static IEnumerable<T> BuildFilteredEnumerable<T>(IEnumerable<T> list, Predicate<T> predicate)
        {
            foreach (T element in list)
            {
                if (predicate(element))
                {
                    yield return element;
                }
            }
        }

        public static IEnumerable<TOutput> ConvertAll<TInput, TOutput>(IEnumerable<TInput> sourceArray, Converter<TInput, TOutput> converter)
        {
            foreach (TInput input in sourceArray)
            {
                yield return converter(input);
            }
        }

        public static T[] ToArray<T>(IEnumerable<T> source)
        {
            List<T> tempList = new List<T>(source);
            return tempList.ToArray();
        }

        public static TOutput[] ConvertAllToArray<TInput, TOutput>(IEnumerable<TInput> sourceArray, Converter<TInput, TOutput> converter)
        {
            return ToArray(ConvertAll(sourceArray, converter));
        }
    }
}
