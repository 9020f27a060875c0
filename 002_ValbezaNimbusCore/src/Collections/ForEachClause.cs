using System;
using System.Collections;
using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.Collections
{
    /// <summary>
    /// Holds the state of the fluent chain: the wrapped list, the combined filter and the ordering.
    /// Enumerating the clause filters first, then sorts a copy; the wrapped list is never changed.
    /// </summary>
    public abstract class ForEachClause<T> : IEnumerable<T>
    {
        protected readonly IEnumerable<T> _wrappedList;
        protected readonly Predicate<T> _whereClause;
        protected readonly Comparison<T> _orderByClause;

        internal ForEachClause(IEnumerable<T> wrappedList, Predicate<T> whereClause, Comparison<T> comparison)
        {
            _wrappedList = wrappedList;
            _whereClause = whereClause;
            _orderByClause = comparison;
        }

        /// <summary>
        /// A later OrderBy only breaks ties of the earlier ones.
        /// </summary>
        public OrderByClause<T> OrderBy(Comparison<T> comparison)
        {
            return new OrderByClause<T>(_wrappedList, _whereClause, ComparisonUtility.Join(_orderByClause, comparison));
        }

        /// <summary>
        /// Runs the action on each element that passes the filter, in the set order.
        /// </summary>
        public void Do(Action<T> action)
        {
            foreach (T element in this)
            {
                action(element);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            IEnumerable<T> result = CollectionUtility.Filter(_wrappedList, _whereClause);
            if (_orderByClause != null)
            {
                result = CollectionUtility.Sort(result, _orderByClause);
            }
            return result.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
