/*
 * Compares any two objects by reference identity, and hashes null to zero.
 */
using System.Collections.Generic;
using System;
using Evvovel.Core.Data.Shared;

namespace Core.Data.Comparers
{
    internal class EvvovelReferenceEqualityComparer : EqualityComparer<Object>
    {
        public override bool Equals(object x, object y)
        {
            // Both parameters are typed object, so == compares references rather than calling an
            // overridden Equals.
            return (x == y);
        }
        public override int GetHashCode(object obj)
        {
            return (obj is null ? 0 : obj.GetHashCode());
        }
    }
}
