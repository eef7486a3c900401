/*
 * Holds an e-mail campaign variable as plain text behind the untyped SetValue, GetValue and
 * GetValueAsString members, with ExtensionData carrying unrecognised serialized members.
 * FieldEmailValidator checks the identity, version, source and DataType fields. None of its rules
 * looks at StringValue, so any text, including null, passes validation.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldEmailValidator))]
    public class FieldEmail : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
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

        public FieldEmail()
        {
            DataType = VariableFieldDataTypes.typeEmail;
        }

        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // Only a string passes. Null fails the type test and throws InvalidDataException, so
            // the value can be cleared only by assigning StringValue directly, not through
            // SetValue.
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
            // Returns the text unchanged, so a null argument comes back as null.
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

    public class FieldEmailValidator : AbstractValidator<FieldEmail>
    {
        public FieldEmailValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);
            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");
            RuleFor(x=>x.DataType).Equal(VariableFieldDataTypes.typeEmail);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            // When VariableSourceType is OutputOnly the source object id may be empty. For every
            // other type except Unknown, which the earlier rule rejects, it must be set.
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
        }
    }
}
