/*
 * Describes a form as its fields and a default country code, validated through the Validator
 * attribute. The constructor starts Fields empty, so a new form fails NotEmpty until fields are
 * added. A valid form also needs fields named LocalizationLanguageCode and PhoneNumber.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Form view
    /// </summary>
    [DataContract]
    [Validator(typeof(FormViewValidator))]
    public class FormView : KnownTypesBase, IExtensibleDataObject
    {
        /// <summary>
        /// Holds unknown members met during data contract deserialization, so they survive a round
        /// trip.
        /// </summary>
        private ExtensionDataObject theData;

        /// <summary>
        /// Mandatory
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        /// <summary>
        /// Records the SubmitDataTo URL
        /// </summary>
        [NotDataMember]
        public string SubmitDataTo { get; set; }

        /// <summary>
        /// Records the DefaultCountryCode
        /// </summary>
        [DataMember]
        public string DefaultCountryCode { get; set; }

        /// <summary>
        /// Records the fields
        /// </summary>
        [DataMember]
        public List<FormViewField> Fields { get; set; }

        /// <summary>
        /// Create a new FormView
        /// </summary>
        public FormView()
        {
            Fields = new List<FormViewField>();
        }
    }

    public class FormViewValidator : AbstractValidator<FormView>
    {
        public FormViewValidator()
        {
            RuleFor(x => x.Fields).NotEmpty();
            // The When guard skips both name checks on a null list, which NotEmpty already
            // reports, so Any is never called on null.
            RuleFor(x => x.Fields).Must(x => x.Any(v => v.FieldName == "LocalizationLanguageCode")).When(x => x.Fields != null);
            RuleFor(x => x.Fields).Must(x => x.Any(v => v.FieldName == "PhoneNumber")).When(x => x.Fields != null);
        }
    }
}
