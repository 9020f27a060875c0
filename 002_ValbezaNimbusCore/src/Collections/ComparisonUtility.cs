using System;
using System.Collections.Generic;

namespace Valbeza.Nimbus.Core.Collections
{
    /// <summary>
    /// Simple Utility class to provide some commonly used comparison solutions
    /// </summary>
    public static class ComparisonUtility
    {
        /// <summary>
        /// returns the comparison associated with the generic that implements IComparable, in Ascending order
        /// </summary>
        /// <typeparam name="T">an object that implements IComparable</typeparam>
        /// <returns>a comparison object for the IComparable type that was passed in</returns>
        public static Comparison<T> Ascending<T>() where T : IComparable
        {
            // Same ordering as CreateComparisonForComparable; offered under this name so callers
            // can pair it with Descending.
            return CreateComparisonForComparable<T>();
        }

        /// <summary>
        /// returns the comparison associated with the generic that implements IComparable, in Descending order
        /// </summary>
        /// <typeparam name="T">an object that implements IComparable</typeparam>
        /// <returns>a comparison object for the IComparable type that was passed in</returns>
        public static Comparison<T> Descending<T>() where T : IComparable
        {
            // Operands are swapped rather than the result negated, so int.MinValue from a
            // CompareTo cannot overflow when reversed.
            return ( t1, t2 ) => t2.CompareTo(t1);
        }

        /// <summary>
        /// Generates a comparison for a type that can cast itself to IComparable
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <returns>the comparison for the given type</returns>
        public static Comparison<T> CreateComparisonForComparable<T>() where T : IComparable
        {
            return ( t1, t2 ) => t1.CompareTo( t2 );
        }

        /// <summary>
        /// Joins two Comparisons together into a new comparison that contains both orderings
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <param name="first">the first Comparison to be applied</param>
        /// <param name="second">the second Comparison to be applied</param>
        /// <returns>a new Comparison that has two given orderings applied with the first overriding the second</returns>
        public static Comparison<T> Join<T>( Comparison<T> first, Comparison<T> second )
        {
            // A null side is dropped rather than wrapped, so joining with null returns the other
            // comparison unchanged, and joining two nulls returns null.
            if( first == null )
                return second;
            else if( second == null )
                return first;

            // Join is not commutative: "second" is consulted only when "first" reports equality,
            // so first is the primary key.
            return ( t1, t2 ) =>
            {
                int result = first( t1, t2 );

                // Example: comparing by last name and then by first name, "Lee, Ann" and "Lee,
                // Bob" tie on the first comparison and are ordered by the second.
                if( result == 0 )
                    result = second( t1, t2 );

                return result;
            };
        }

        /// <summary>
        /// Joins two Comparisons together into a new IComparer that contains both orderings
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <param name="first">the first Comparison to be applied</param>
        /// <param name="second">the second comparer to be applied</param>
        /// <returns>a new Comparison that has two given orderings applied with the first overriding the second</returns>
        public static Comparison<T> Join<T>( Comparison<T> first, IComparer<T> second )
        {
            // A null comparer becomes a null comparison here, so the null rules of the main Join
            // overload still apply.
            var secondComp = GetComparisonFromComparer( second );

            return Join( first, secondComp );
        }

        /// <summary>
        /// Joins two Comparisons together into a new IComparer that contains both orderings
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <param name="first">the first Comparison to be applied</param>
        /// <param name="second">the second comparer to be applied</param>
        /// <returns>a new Comparison that has two given orderings applied with the first overriding the second</returns>
        public static Comparison<T> Join<T>( IComparer<T> first, IComparer<T> second )
        {
            // Both comparers are converted first so the single Comparison overload holds all of
            // the ordering and null logic.
            var firstComp = GetComparisonFromComparer(first);
            var secondComp = GetComparisonFromComparer( second );

            return Join( firstComp, secondComp );
        }

        /// <summary>
        /// Joins two Comparisons together into a new IComparer that contains both orderings
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <param name="first">the first Comparison to be applied</param>
        /// <param name="second">the second comparer to be applied</param>
        /// <returns>a new Comparison that has two given orderings applied with the first overriding the second</returns>
        public static Comparison<T> Join<T>( IComparer<T> first, Comparison<T> second )
        {
            var firstComp = GetComparisonFromComparer( first );

            return Join( firstComp, second );
        }

        /// <summary>
        /// Gets a Comparison from a IComparer
        /// </summary>
        /// <typeparam name="T">the type to build the comparison for</typeparam>
        /// <param name="value">the comparer object to use to build a Comparison object</param>
        /// <returns>a Comparison object based of off the given comparer</returns>
        private static Comparison<T> GetComparisonFromComparer<T>( IComparer<T> value )
        {
            Comparison<T> returnValue = null;

            if( value != null )
            {
                // Binds to this comparer instance; later changes to the comparer's state show up
                // in the returned comparison.
                returnValue = new Comparison<T>( value.Compare );
            }

            return returnValue;
        }
    }
}
