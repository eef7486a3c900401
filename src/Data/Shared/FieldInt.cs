/*
 * An integer campaign variable that is serialized as a data contract and checked by
 * FieldIntValidator. The constructor sets the int data type the validator demands. SetValue,
 * GetValue and GetValueAsString then move the value in and out as a boxed int or as its text.
 */
using System;
using Evvovel.Core.Data.Shared;
using System.IO;
using System.Runtime.Serialization;
using FluentValidation;
namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [Validator(typeof(FieldIntValidator))]
    public class FieldInt : CampaignVariableBase, ICampaignVariable, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable, IExtensibleDataObject
    {
        /// <summary>
        /// Holds serialized members this contract does not recognize, so they survive a round trip.
        /// </summary>
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember()]
        public int IntValue { get; set; }

        [DataMember()]
        public bool IsInPushPortal { get; set; }

        [DataMember()]
        public byte PushPortalOrder { get; set; }

        //Deprecated. This Field is not used if the portal no longer uses shared fields.
        [DataMember()]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal { get; set; }

        public FieldInt()
        {
            DataType = VariableFieldDataTypes.typeInt;
        }
        public void SetValue(object value)
        {
            // Only a boxed int passes; a long or the string "5" throws InvalidDataException.
            if (value is int)
            {
                IntValue = (int)value;
            }
            else
            {
                throw new InvalidDataException();
            }
        }

        public object GetValue()
        {
            return IntValue;
        }

        public object ConvertValueFromString(string value)
        {
            // int.Parse throws on "" or "abc" and on values beyond the int range such as
            // "3000000000".
            return int.Parse(value);
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        public string GetValueAsString()
        {
            return this.IntValue.ToString();
        }
    }
}
