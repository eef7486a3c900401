/*
 * Holds an image campaign variable as a Guid identifier, set through SetValue, read boxed through
 * GetValue and written as text by GetValueAsString. ExtensionData keeps serialized members that
 * this contract does not declare.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(FieldImageValidator))]
    public class FieldImage : CampaignVariableBase, ICampaignVariable, IExtensibleDataObject
    {
        [DataMember]
        public Guid GuidValue { get; set; }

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

        public FieldImage()
        {
            DataType = VariableFieldDataTypes.typeImage;
        }

        /// <summary>
        /// Backing store that DataContractSerializer fills while reading and writes back out for
        /// members this contract does not declare.
        /// </summary>
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        public void SetValue(object value)
        {
            // Requires a boxed Guid. The identifier in text form fails the type test and throws
            // InvalidDataException, as does null.
            if (value is Guid)
            {
                GuidValue = (Guid)value;
            }
            else
                throw new InvalidDataException();
        }

        public object GetValue()
        {
            return GuidValue;
        }

        public object ConvertValueFromString(string value)
        {
            return value;
        }

        public string GetValueAsString()
        {
            // Guid.ToString() uses the default "D" format: 32 lowercase hex digits in
            // hyphen-separated groups of 8, 4, 4, 4 and 12.
            return GuidValue.ToString();
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }
    }
}
