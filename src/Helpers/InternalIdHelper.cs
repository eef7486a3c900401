/*
 * Draws random eight-digit ids and keeps the first one that passes the business entity internal id
 * rule, retrying up to a fixed limit.
 */
using Evvovel.Core.Data.Shared;
using System;
using System.Security.Cryptography;
using Core.Data.Shared.CustomValidators;

namespace Evvovel.Core.Helpers
{
    public static class InternalIdHelper
    {
        public static int GenerateForBusinessEntity()
        {
            return GenerateForBusinessEntity(0);
        }

        internal static int GenerateForBusinessEntity(int tryCount)
        {
            // Each retry recurses with tryCount + 1, so calls 0 through 10000 make 10001 attempts
            // before the exception.
            if (tryCount > 10000)
            {
                throw new System.InvalidOperationException("Unable to generate an internal id for a business entity.");
            }

            // The upper bound of GetInt32 is exclusive, so ids range from 10000000 to 99999998.
            var id = RandomNumberGenerator.GetInt32(10000000, 99999999);
            var validator = new DynamicValidator<BusinessEntity>();
            EvvovelValidators.IsBusinessEntityInternalId(validator.RuleFor(m => m.InternalId));
            var result = validator.Validate(new BusinessEntity() { InternalId = id });

            if (result.IsValid)
            {
                return id;
            }
            return GenerateForBusinessEntity(tryCount + 1);
        }
    }
}
