/*
 * A plain text campaign variable, serialized as a data contract and checked by FieldTextValidator.
 * It mirrors FieldPhoneNumber except for its data type. Strings go in through SetValue or
 * ConvertValueFromString unchanged and come back out of GetValue and GetValueAsString as the same
 * string.
 */
using System;
using System.Runtime.Serialization;
using Evvovel.Core.Data.Shared;
using System.IO;
using FluentValidation;
namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [Validator(typeof(FieldTextValidator))]
    public class FieldText : CampaignVariableBase, ICampaignVariable, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable, IExtensibleDataObject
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

        public FieldText()
        {
            // This data type is the only thing that tells this class's data apart from
            // FieldPhoneNumber's, which stores the same string property.
            DataType = VariableFieldDataTypes.typeText;
        }
        public void SetValue(object value)
        {
            // Null and non-string values, such as an int, throw InvalidDataException.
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
            return value;
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            // Returns null while no value is set.
            return this.StringValue;
        }
    }
}
