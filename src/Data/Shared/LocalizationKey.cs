/*
 * Defines a localization key with a description, an archive subtype carrying a deletion flag, and
 * a validator for the key.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [ValidatorAttribute(typeof(LocalizationKeyValidator))]
    [DataContract, EvvovelEFDataType]
    public class LocalizationKey : TablePrerequisite, IDescribed
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Description { get; set; }        
    }

    [DataContract]
    public class LocalizationKeyArchive : LocalizationKey, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    public class LocalizationKeyValidator : AbstractValidator<LocalizationKey>
    {
        public LocalizationKeyValidator()
        {
            // Keys must be non-empty and at most 70 characters. Description is required but has no
            // length cap here.
            RuleFor(x => x.Key).NotEmpty().MaximumLength(70);
            RuleFor(x=>x.Description).NotEmpty();
        }
    }
}
