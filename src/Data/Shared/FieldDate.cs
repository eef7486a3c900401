/*
 * Holds a date-and-time campaign variable, taking values as a boxed DateTime through SetValue and
 * turning text into one with ConvertValueFromString. FieldDateValidator checks the identity,
 * version and source fields and that DataType is the date type.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldDateValidator))]
    public class FieldDate : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        [DataMember]
        public DateTime DateValue { get; set; }

        [DataMember]
        public bool IsInPushPortal
        {
            get;
            set;
        }

        [DataMember]
        public byte PushPortalOrder
        {
            get;
            set;
        }

        [DataMember]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal
        {
            get;
            set;
        }

        public FieldDate()
        {
            DataType = VariableFieldDataTypes.typeDate;
        }

        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // Requires a boxed DateTime, so a date written as text throws InvalidDataException.
            // Callers holding text pass it through ConvertValueFromString first, whose result is
            // accepted here.
            if (value is DateTime)
            {
                DateValue = (DateTime)value;
            }
            else
                throw new InvalidDataException();
        }

        public object GetValue()
        {
            return DateValue;
        }

        public object ConvertValueFromString(string value)
        {
            // Parses with the current culture and throws on null or unrecognised text, so the same
            // string can parse differently on machines with different regional settings.
            return DateTime.Parse(value);
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            // Formats with the current culture's default pattern, which leaves out fractional
            // seconds, so feeding this text back to ConvertValueFromString can give a slightly
            // earlier time.
            return $"{DateValue}";
        }
    }

    public class FieldDateValidator : AbstractValidator<FieldDate>
    {
        public FieldDateValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);
            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
            RuleFor(x=>x.DataType).Equal(VariableFieldDataTypes.typeDate);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }
    }
}
