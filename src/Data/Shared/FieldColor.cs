/*
 * Holds a color-typed campaign variable as text, exposing it through the untyped SetValue,
 * GetValue and GetValueAsString members and carrying unrecognised serialized members through
 * ExtensionData. FieldColorValidator checks the shared identity, version and source fields, that
 * DataType is the color type, and that the text starts with a hash sign.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldColorValidator))]
    public class FieldColor : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        [DataMember]
        public string StringValue { get; set; }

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

        public FieldColor()
        {
            // DataContractSerializer does not run constructors, so this assignment does not happen
            // for deserialized instances; the validator's DataType rule checks the value either
            // way.
            DataType = VariableFieldDataTypes.typeColor;
        }

        /// <summary>
        /// Backing store for ExtensionData: DataContractSerializer fills it with members it does
        /// not recognise while reading and writes them back out, so data from a wider contract
        /// survives a read-and-write round trip.
        /// </summary>
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // Only a string passes; null fails the type test, so SetValue(null) throws
            // InvalidDataException rather than clearing the value.
            if (value is string)
            {
                StringValue = (string)value;
            }
            else
                throw new InvalidDataException();
        }

        public object GetValue()
        {
            return StringValue;
        }

        public object ConvertValueFromString(string value)
        {
            return value;
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            return StringValue;
        }
    }

    public class FieldColorValidator : AbstractValidator<FieldColor>
    {
        public FieldColorValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);
            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
            RuleFor(x=>x.DataType).Equal(VariableFieldDataTypes.typeColor);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
            // The text must begin with "#"; a null StringValue fails rather than throwing.
            RuleFor(x => x.StringValue).Must(v => v?.StartsWith("#") == true);
        }
    }
}
