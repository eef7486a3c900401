/*
 * Defines one translated string for a localization key in a given language, an archive subtype
 * with a deletion flag, and a validator.
 */
using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [ValidatorAttribute(typeof(LocalizationValueValidator))]
    [DataContract, EvvovelEFDataType]
    public class LocalizationValue : TablePrerequisite
    {
        /// <summary>
        /// KeyId refers to a LocalizationKey through the EvvovelIdReference attribute, and the
        /// validator rejects an empty Guid.
        /// </summary>
        [DataMember, EvvovelIdReference(typeof(LocalizationKey), false)]
        public Guid KeyId { get; set; }
        [DataMember]
        public LocalizationLanguageCode LocalizationCode { get; set; }
        [DataMember]
        public string Value { get; set; }        
    }

    [DataContract]
    public class LocalizationValueArchive : LocalizationValue, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    public class LocalizationValueValidator : AbstractValidator<LocalizationValue>
    {
        public LocalizationValueValidator()
        {
            // NotEmpty on an enum rejects its default value, so a LocalizationCode left at its
            // zero member fails. Value itself is not checked.
            RuleFor(x => x.LocalizationCode).NotEmpty();
            RuleFor(x=>x.KeyId).NotEmpty();
        }
    }
}
