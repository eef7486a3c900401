/*
 * Holds a floating-point campaign variable, set through SetValue, read back boxed by GetValue and
 * exchanged as text by ConvertValueFromString and GetValueAsString. FieldDoubleValidator checks
 * the shared identity, version, source and DataType fields.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldDoubleValidator))]
    public class FieldDouble : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        [DataMember]
        public double DoubleValue { get; set; }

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

        public FieldDouble()
        {
            DataType = VariableFieldDataTypes.typeDouble;
        }

        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // The type test matches only a boxed double: SetValue(5) boxes an int and throws
            // InvalidDataException, while SetValue(5.0) stores 5.
            if (value is double)
            {
                DoubleValue = (double)value;
            }
            else
                throw new InvalidDataException();
        }

        public object GetValue()
        {
            return DoubleValue;
        }

        public object ConvertValueFromString(string value)
        {
            // Uses the current culture: "1,5" gives 1.5 where the comma is the decimal separator
            // but 15 where it groups thousands. Null or non-numeric text throws.
            return double.Parse(value);
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            // Interpolation formats with the current culture, so this text round-trips through
            // ConvertValueFromString only when both run under the same culture.
            return $"{DoubleValue}";
        }
    }

    public class FieldDoubleValidator : AbstractValidator<FieldDouble>
    {
        public FieldDoubleValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);
            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
            RuleFor(x=>x.DataType).Equal(VariableFieldDataTypes.typeDouble);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            // The source object id is required for every source type except OutputOnly;
            // VariableSourceType.Unknown is already rejected by the rule above.
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }
    }
}
