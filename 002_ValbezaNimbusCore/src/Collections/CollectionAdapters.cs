/*
 * Builds a fluent filter chain over a sequence. ForEach<T>.In wraps a sequence of T, or of a
 * subtype of T, in an InClause. Where and And each return a new WhereClause that carries the same
 * sequence and comparison, with the new predicate and-combined into the current filter. Each step
 * builds a new clause from the fields of the current one.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Valbeza.Nimbus.Core.Collections
{
    public static class ForEach<T>
    {
        /// <summary>
        /// A list that already is an IEnumerable&lt;T&gt; is used as it is; otherwise it goes
        /// through CreateDownCastEnumerable. Both start with no filter and no comparison.
        /// </summary>
        public static InClause<T> In<T1>(IEnumerable<T1> list) where T1 : T
        {
            if (list is IEnumerable<T>)
                return new InClause<T>((IEnumerable<T>) list, null, null);

            return new InClause<T>(CollectionUtility.CreateDownCastEnumerable<T, T1>(list), null, null);
        }
    }


    public class OrderByClause<T> : ForEachClause<T>
    {
        internal OrderByClause(IEnumerable<T> wrappedList, Predicate<T> whereClause, Comparison<T> comparison)
            : base(wrappedList, whereClause, comparison)
        {
        }
    }

    public class InClause<T> : ForEachClause<T>
    {
        internal InClause(IEnumerable<T> wrappedList, Predicate<T> whereClause, Comparison<T> comparison)
            : base(wrappedList, whereClause, comparison)
        {
        }

        public WhereClause<T> Where(Predicate<T> predicate)
        {
            // PredicateUtility.And drops the null starting filter, so the first Where stores just
            // the given predicate.
            return new WhereClause<T>(_wrappedList, PredicateUtility.And(_whereClause, predicate), _orderByClause);
        }
    }

    public class WhereClause<T> : ForEachClause<T>
    {
        internal WhereClause(IEnumerable<T> wrappedList, Predicate<T> whereClause, Comparison<T> comparison)
            : base(wrappedList, whereClause, comparison)
        {
        }

        public WhereClause<T> And(Predicate<T> predicate)
        {
            return new WhereClause<T>(_wrappedList, PredicateUtility.And(_whereClause, predicate), _orderByClause);
        }
    }
}
