/*
 * Treats two IGloballyUnique models as equal when their Id Guids match, and treats two nulls as
 * equal, whatever their other fields hold.
 */
using System.Collections.Generic;
using System;
using Evvovel.Core.Data.Shared;

namespace Core.Data.Comparers
{
    /// <summary>
    /// Designed to handle client side Guid generation
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class UniqueModelComparer<TModel> : EqualityComparer<TModel> where TModel: IGloballyUnique
    {
        public override bool Equals(TModel x, TModel y)
        {

            Guid? l = x?.Id;
            Guid? r = y?.Id;
            // A null model yields no Id, so one null and one non-null are unequal; when both are
            // null the next branch calls them equal.
            if(l.HasValue != r.HasValue)
            {
                return false;
            } else if (!l.HasValue)
            {
                return true;
            }
            else
            {
                return l.GetValueOrDefault() == r.GetValueOrDefault();
            }
        }
        public override int GetHashCode(TModel obj)
        {
            return (obj is null ? 0 : obj.Id.ToString().GetHashCode());
        }
    }
}
