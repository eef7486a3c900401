using System.Collections.Generic;
using System;
using Evvovel.Core.Data.Shared;

namespace Core.Data.Comparers
{
    /// <summary>
    /// Two variables share a representation when field id, meaningful-id flag, scope, instance and
    /// language all match; Id counts only when both carry a meaningful one.
    /// </summary>
    public class CampaignVariableRepresentationComparer : EqualityComparer<ICampaignVariable>
    {
        public override bool Equals(ICampaignVariable x, ICampaignVariable y)
        {
            if (x is null && y is null)
            {
                return true;
            }
            else
            {
                if (x is null && y != null)
                {
                    return false;
                }
                else
                {
                    if (y is null && x != null)
                    {
                        return false;
                    }
                    else
                    {
                        // if they are both mult-part variables, the only way they can be equal
                        //   is if their reference is the same since their value is essentially always 0
                        // which means the overall equals test must fail since it would be comparing identical references.
                        // if they are both custom and have IDs then their base comparisons are reference equality so we 
                        // want value 3 more so than reference, so we want to use normal .Equals comparisons of object as 
                        //  opposed to EqualityComparer<T> object semantics.
                        bool compareEquals = x.PredefinedFieldId == y.PredefinedFieldId &&
                            x.HasMeaningfulId == y.HasMeaningfulId &&
                            x.Scope == y.Scope &&
                            x.Instance == y.Instance &&
                            x.Language == y.Language;

                        if (compareEquals && x.HasMeaningfulId && y.HasMeaningfulId)
                        {
                            // two "custom" campaign parameters that "have meaningful ids" and they point at the 
                            // same version would make this true.
                            compareEquals = (x.Id == y.Id);
                        }

                        return compareEquals;
                    }
                }
            }
        }

        public override int GetHashCode(ICampaignVariable obj)
        {
            int nullHash = 0; // to make the hash code constant

            // Null hashes to 0, consistent with two nulls being equal.
            if (obj is null)
            {
                return nullHash;
            }

            int idHash = 0;
            // Id is hashed only when meaningful, mirroring Equals, which ignores Id otherwise; two
            // variables equal under Equals therefore always get the same Id contribution.
            if (obj.HasMeaningfulId)
            {
                idHash = obj.Id.GetHashCode();
            }

            // there IS an issue going on here as we are potentially returning the same hash code for Custom Campaign Variables for different
            //  values of the variable (which means equality would get violated) but the alternative of leaving it out for custom also violates.
            // both versions seem wrong, but the latter one is much more wrong so we'll go with the technically wrong compromise.
            System.HashCode hash;
            // HashCode is seeded per process, so these values must not be stored or compared
            // across runs.
            hash = default;
            hash.Add(obj.PredefinedFieldId.GetHashCode());
            hash.Add(idHash);
            hash.Add(obj.Scope.GetHashCode());
            hash.Add(obj.Instance.GetHashCode());
            hash.Add(obj.Language.GetHashCode());
       
            return hash.ToHashCode();
        }
    }
}
