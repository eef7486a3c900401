/*
 * Static helpers that turn a predefined field record into campaign variables, find a matching
 * variable in a collection, and decide per field data type whether a value counts as default or
 * empty. GetVariable builds a comparison variable seeded with the type's non-null default value,
 * then scans the collection with CampaignVariableRepresentationComparer, so what counts as a match
 * rests on that comparer. The lookups by id or name go through the reader registered with
 * DataReaders, which must be registered before either is called. IsDefault, IsDefaultOrEmpty and
 * GetDefaultNonNullValue switch over the same fourteen data types and throw ArgumentException for
 * any other.
 */
using Core.Data.Comparers;
using Evvovel.Core.Data.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Helpers
{
    public static class PredefinedFieldRecordHelper
    {
        /// <summary>
        /// Returns null both when the collection is null and when nothing matches; otherwise the
        /// first match in enumeration order wins, so duplicates after it are never returned.
        /// </summary>
        public static ICampaignVariable GetVariable(this PredefinedFieldRecord predefinedField, IEnumerable<ICampaignVariable> variables, VariableScopes scope, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            if (variables is null)
                return null;

            // The seed value comes from GetDefaultNonNullValue, so an unsupported field type
            // throws ArgumentException here before any element is examined.
            var requirement = CreateComparisonVariable(predefinedField, scope, GetDefaultNonNullValue(predefinedField), language: language, instance: instance);
            var comparer = new CampaignVariableRepresentationComparer();

            return variables.FirstOrDefault(m => comparer.Equals(m, requirement));
        }

        /// <summary>
        /// Every variable made here is marked output only; with the optional arguments left out it
        /// gets language Unknown and instance 0.
        /// </summary>
        public static ICampaignVariable CreateVariable(PredefinedFieldRecord predefinedField, VariableScopes scope, dynamic value, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            CampaignVariableBuilder variable = new CampaignVariableBuilder()
                .Create(predefinedField, value);

            variable.HasScope(scope)
                .IsOutputOnly()
                .WithInstance(instance)
                .WithLanguage(language);

            return variable.Build();
        }

        /// <summary>
        /// Mirrors CreateVariable step for step and differs only in calling BuildForComparison, so
        /// the two chains should be kept in step for comparison variables to carry the same scope,
        /// output flag, instance and language as created ones.
        /// </summary>
        private static ICampaignVariable CreateComparisonVariable(PredefinedFieldRecord predefinedField, VariableScopes scope, dynamic value, LocalizationLanguageCode language = LocalizationLanguageCode.Unknown, int instance = 0)
        {
            CampaignVariableBuilder comparisonVariable = new CampaignVariableBuilder()
                .Create(predefinedField, value);

            comparisonVariable.HasScope(scope)
                .IsOutputOnly()
                .WithInstance(instance)
                .WithLanguage(language);

            return comparisonVariable.BuildForComparison();
        }

        public static Task<PredefinedFieldRecord> GetByIdAsync(Guid predefinedFieldId)
        {
            // Because this method is not async, a missing reader makes GetReader throw
            // InvalidOperationException to the caller directly rather than through the returned
            // task.
            return GetReader().GetAsync(predefinedFieldId);
        }

        public static async Task<PredefinedFieldRecord> GetByNameAsync(string name)
        {
            // Loads every record and filters in memory; string == is an exact, case-sensitive
            // comparison, the first record with that name is returned, and null comes back when
            // none has it. Being async, a missing reader surfaces as a faulted task.
            var predefined = await GetReader().GetAllAsync();
            return predefined.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// Checks only for the type's zero value or null, so for text an empty or blank string is
        /// not default here, whereas IsDefaultOrEmpty treats "" and "   " as empty.
        /// </summary>
        public static bool IsDefault(PredefinedFieldRecord field, dynamic value)
        {
            switch (field.Type)
            {
                case VariableFieldDataTypes.typeInt:
                    return value == default(int);
                case VariableFieldDataTypes.typeDouble:
                    return value == default(double);
                case VariableFieldDataTypes.typeText:
                    return value == null;
                case VariableFieldDataTypes.typeEmail:
                    return value == null;
                case VariableFieldDataTypes.typeBoolean:
                    return value == default(bool);
                case VariableFieldDataTypes.typeImage:
                    return value == default(Guid);
                case VariableFieldDataTypes.typeLinkList:
                    return value == null;
                case VariableFieldDataTypes.typeColor:
                    return value == null;
                case VariableFieldDataTypes.typeVideo:
                    return value == null;
                case VariableFieldDataTypes.typeVCard:
                    return value == null;
                case VariableFieldDataTypes.typePhoneNumber:
                    return value == null;
                case VariableFieldDataTypes.typeDate:
                    return value == default(DateTime);
                case VariableFieldDataTypes.typeVCardList:
                    return value == null;
                case VariableFieldDataTypes.typeAddress:
                    return value == null;
                default:
                    throw new ArgumentException($"CampaignVariable IsDefaultOrEmpty Campaign Variable of type {field.Type} is not supported.");
            }
        }

        /// <summary>
        /// Looser than IsDefault: strings count when null or whitespace, lists when null or without
        /// elements, and VCard and Address values when all of their checked fields are empty.
        /// </summary>
        public static bool IsDefaultOrEmpty(PredefinedFieldRecord field, dynamic value)
        {
            switch (field.Type)
            {
                case VariableFieldDataTypes.typeInt:
                    return value == default(int);
                case VariableFieldDataTypes.typeDouble:
                    return value == default(double);
                case VariableFieldDataTypes.typeText:
                    return IsNullOrWhiteSpace(value);
                case VariableFieldDataTypes.typeEmail:
                    return IsNullOrWhiteSpace(value);
                case VariableFieldDataTypes.typeBoolean:
                    return value == default(bool);
                case VariableFieldDataTypes.typeImage:
                    // The null test runs first and short-circuits, so a null image is reported as
                    // empty before any comparison with the empty Guid.
                    return value == null || value == default(Guid);
                case VariableFieldDataTypes.typeLinkList:
                    return IsNullOrEmptyList(value);
                case VariableFieldDataTypes.typeColor:
                    return IsNullOrWhiteSpace(value);
                case VariableFieldDataTypes.typeVideo:
                    return IsNullOrWhiteSpace(value);
                case VariableFieldDataTypes.typeVCard:
                    return IsDefaultVCard(value);
                case VariableFieldDataTypes.typePhoneNumber:
                    return IsNullOrWhiteSpace(value);
                case VariableFieldDataTypes.typeDate:
                    return value == default(DateTime);
                case VariableFieldDataTypes.typeVCardList:
                    return IsNullOrEmptyList(value);
                case VariableFieldDataTypes.typeAddress:
                    return IsDefaultAddress(value);
                default:
                    throw new ArgumentException($"CampaignVariable IsDefaultOrEmpty Campaign Variable of type {field.Type} is not supported.");
            }
        }

        /// <summary>
        /// Reference-type cases build a new list, VCard or Address on every call, so callers can
        /// modify the returned value without affecting later calls.
        /// </summary>
        public static dynamic GetDefaultNonNullValue(this PredefinedFieldRecord predefinedField)
        {
            switch (predefinedField.Type)
            {
                case VariableFieldDataTypes.typeInt:
                    return default(int);
                case VariableFieldDataTypes.typeDouble:
                    return default(double);
                case VariableFieldDataTypes.typeText:
                    return string.Empty;
                case VariableFieldDataTypes.typeEmail:
                    return string.Empty;
                case VariableFieldDataTypes.typeBoolean:
                    return default(bool);
                case VariableFieldDataTypes.typeImage:
                    return default(Guid);
                case VariableFieldDataTypes.typeLinkList:
                    return new List<Link>();
                case VariableFieldDataTypes.typeColor:
                    return string.Empty;
                case VariableFieldDataTypes.typeVideo:
                    return string.Empty;
                case VariableFieldDataTypes.typeVCard:
                    return new VCard();
                case VariableFieldDataTypes.typePhoneNumber:
                    return string.Empty;
                case VariableFieldDataTypes.typeDate:
                    return default(DateTime);
                case VariableFieldDataTypes.typeVCardList:
                    return new List<VCard>();
                case VariableFieldDataTypes.typeAddress:
                    return new Address();
                default:
                    throw new ArgumentException($"CampaignVariable GetDefault Campaign Variable of type {predefinedField.Type} is not supported.");
            }
        }

        internal static Evvovel.Core.Data.Shared.IDataReader<PredefinedFieldRecord> GetReader()
        {
            // A null reader means none has been registered for this record type, which is turned
            // into an exception so callers never get a null reader back.
            var reader = DataReaders.GetDataReader<PredefinedFieldRecord>();

            if (reader is null)
            {
                throw new InvalidOperationException($"A data reader for PredefinedFieldRecord must be defined by using DataReaders.RegisterDataReader before this method can be used.");
            }

            return reader;
        }

        /// <summary>
        /// The call is bound at run time, so the argument has to be a string or null for
        /// string.IsNullOrWhiteSpace to be chosen.
        /// </summary>
        internal static bool IsNullOrWhiteSpace(dynamic val) => string.IsNullOrWhiteSpace(val);

        /// <summary>
        /// Null is tested first so the cast is never tried on null; casting to
        /// IEnumerable&lt;object&gt; needs a sequence whose elements are reference types, as the
        /// covariant interface allows.
        /// </summary>
        internal static bool IsNullOrEmptyList(dynamic val) => val == null || !((IEnumerable<object>)val).Any();

        internal static bool IsDefaultAddress(dynamic val)
        {
            if (val == null)
            {
                return true;
            }

            var address = (Address)val;

            // Only these five fields are inspected; an address is default when every one is null
            // or empty, e.g. one with only City set returns false.
            if (string.IsNullOrEmpty(address.Address1) && string.IsNullOrEmpty(address.Address2) && string.IsNullOrEmpty(address.City) && string.IsNullOrEmpty(address.State) && string.IsNullOrEmpty(address.Zip))
            {
                return true;
            }

            return false;
        }

        internal static bool IsDefaultVCard(dynamic val)
        {
            if (val == null)
            {
                return true;
            }

            var vCard = (VCard)val;

            // Seven string fields and the nested address must all be empty; the address check goes
            // through IsDefaultAddress, which also accepts a null address as default.
            if (string.IsNullOrEmpty(vCard.Email) && string.IsNullOrEmpty(vCard.FirstName) && string.IsNullOrEmpty(vCard.LastName) &&
                string.IsNullOrEmpty(vCard.Suffix) && string.IsNullOrEmpty(vCard.Specialty) && string.IsNullOrEmpty(vCard.VCardName) &&
                IsDefaultAddress(vCard.Address) && string.IsNullOrEmpty(vCard.URL))
            {
                return true;
            }

            return false;
        }
    }
}
