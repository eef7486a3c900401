/*
 * Turns two delegates into an IEqualityComparer, so callers can give equality and hashing rules
 * inline, for example to LINQ Distinct or a HashSet.
 */
using System;
using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared
{
    public class CustomComparer<TModel> : IEqualityComparer<TModel>
    {
        public CustomComparer(Func<TModel, TModel, bool> equalityFunction, Func<TModel, int> hashCodeFunction)
        {
            // A null delegate throws here, at construction, rather than later at the first
            // comparison.
            this.EqualityFunction = equalityFunction ?? throw new ArgumentNullException("The equality function must be specified in order to use CustomComparer");
            this.HashCodeFunction = hashCodeFunction ?? throw new ArgumentNullException("The hash code function must be specified in order to use CustomComparer");
        }

        public Func<TModel, TModel, bool> EqualityFunction { get; }

        public Func<TModel, int> HashCodeFunction { get; }

        public bool Equals(TModel x, TModel y)
        {
            return EqualityFunction(x, y);
        }

        /// <summary>
        /// The hash delegate must agree with the equality delegate: items it calls equal need the
        /// same hash, or hash-based collections miss matches.
        /// </summary>
        public int GetHashCode(TModel obj)
        {
            return HashCodeFunction(obj);
        }
    }
}
