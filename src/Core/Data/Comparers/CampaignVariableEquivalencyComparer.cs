using System.Collections.Generic;
using System;
using Evvovel.Core.Data.Shared;

namespace Core.Data.Comparers
{
    /// <summary>
    /// Handles both the Campaign Paramter and the Campaign Variable Type
    /// </summary>
    public class CampaignVariableEquivalencyComparer : EqualityComparer<ICampaignVariable>
    {
        public CampaignVariableRepresentationComparer RepresentationComparer { get; } = new CampaignVariableRepresentationComparer();

        public override bool Equals(ICampaignVariable x, ICampaignVariable y)
        {
            // Values are compared only after the representation matches, so equal values under
            // different representations never count as equal.
            if (!this.RepresentationComparer.Equals(x, y))
            {
                return false;
            }

            // Equality uses the runtime Equals of the values, so a boxed int 5 and a long 5
            // compare unequal.
            object l = x?.GetValue();
            object r = y?.GetValue();
            if (l == null && r == null)
            {
                return true;
            }
            else if( (l == null && r != null) || (r == null && l != null) )
            {
                // one is null and the other isn't
                return false;
            }
            else
            {
                // otherwise both are non-null, so we are going to see if we can equate them
                return object.Equals(l, r);
            }
        }

        public override int GetHashCode(ICampaignVariable obj)
        {
            int seed = 0;
            if (obj is null)
            {
                return seed;
            }

            List<int> ints = new List<int>();
            ints.Add(this.RepresentationComparer.GetHashCode(obj));
            // A null value contributes 0, matching Equals treating two null values as equal.
            ints.Add(obj.GetValue()?.GetHashCode() ?? 0);

            return HashCode.Combine(seed, ints[0], ints[1]);
        }
    }
}
