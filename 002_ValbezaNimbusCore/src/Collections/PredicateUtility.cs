/*
 * Combines predicates into one that needs all of them (And) or any of them (Or) to hold. Both
 * methods follow the same steps: nulls are removed, zero remaining gives null, one remaining is
 * returned as it is, and two or more are wrapped in a closure that tests them in order and stops
 * at the first deciding result.
 */
using System;
using System.Collections.Generic;


namespace Valbeza.Nimbus.Core.Collections
{
    public static class PredicateUtility
    {
        public static Predicate<T> And<T>(params Predicate<T>[] predicates)
        {
            Predicate<T> andPredicate = null;
            {
                var predicateList = new List<Predicate<T>>(predicates);
                // Dropping nulls lets callers pass an unset filter: And(null, p) returns p itself,
                // and And(null, null) returns null rather than an always-true predicate. A null
                // array itself makes the List constructor throw.
                predicateList = predicateList.FindAll(delegate(Predicate<T> value) { return value != null; });

                switch (predicateList.Count)
                {
                    case 0:
                        return null;
                    case 1:
                        return predicateList[0];
                    default:
                        if (andPredicate == null)
                        {
                            // The closure captures predicateList, which is built fresh on each
                            // call, so later changes to the caller's array have no effect. It
                            // returns false at the first predicate that fails.
                            andPredicate = delegate(T value)
                                           {
                                               foreach (Predicate<T> predicate in predicateList)
                                               {
                                                   if (!predicate(value))
                                                       return false;
                                               }
                                               return true;
                                           };
                        }
                        return andPredicate;
                }
            }
        }


        public static Predicate<T> Or<T>(params Predicate<T>[] predicates)
        {
            Predicate<T> orPredicate = null;
            {
                var predicateList = new List<Predicate<T>>(predicates);
                predicateList = predicateList.FindAll(delegate(Predicate<T> value) { return value != null; });

                switch (predicateList.Count)
                {
                    case 0:
                        return null;
                    case 1:
                        return predicateList[0];
                    default:
                        if (orPredicate == null)
                        {
                            // Returns true at the first predicate that matches, so later ones are
                            // not tested; if none match, the result is false.
                            orPredicate = delegate(T value)
                                          {
                                              foreach (Predicate<T> predicate in predicateList)
                                              {
                                                  if (predicate(value))
                                                      return true;
                                              }
                                              return false;
                                          };
                        }
                        return orPredicate;
                }
            }
        }
    }
}
