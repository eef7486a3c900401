/*
 * A phone-number campaign variable that stores its value as a string, serialized as a data
 * contract and checked by FieldPhoneNumberValidator. Values pass through unchanged: SetValue
 * accepts only strings, ConvertValueFromString returns its input, and GetValue and
 * GetValueAsString return the stored string. Format checking is left to the validator.
 */
using System;
using Evvovel.Core.Data.Shared;
using System.IO;
using System.Runtime.Serialization;
using FluentValidation;
namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [Validator(typeof(FieldPhoneNumberValidator))]
    public class FieldPhoneNumber : CampaignVariableBase, ICampaignVariable, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable, IExtensibleDataObject
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember()]
        public string StringValue { get; set; }

        [DataMember()]
        public bool IsInPushPortal { get; set; }

        [DataMember()]
        public byte PushPortalOrder { get; set; }

        //Deprecated. This Field is not used if the portal no longer uses shared fields.
        [DataMember()]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal { get; set; }

        public FieldPhoneNumber()
        {
            DataType = VariableFieldDataTypes.typePhoneNumber;
        }
        public void SetValue(object value)
        {
            // A null value fails the type test and throws, so this cannot clear the number.
            if (value is String)
            {
                StringValue = (string)value;
            }
            else
            {
                throw new InvalidDataException();
            }
        }

        public object GetValue()
        {
            return StringValue;
        }

        public object ConvertValueFromString(string value)
        {
            // No parsing or normalization happens here; "+1 555" stays "+1 555" until validation
            // runs.
            return value;
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            // Returns null when no value has been set.
            return this.StringValue;
        }
    }
}
