/*
 * A campaign variable whose value is a list of key/value pairs, serialized as a data contract and
 * checked by FieldKeyValueListValidator. The constructor sets the list data type and marks the
 * variable OutputOnly. Values come in through SetValue as a whole list and go out either as that
 * list or as one joined string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Evvovel.Core.Data.Shared;
using System.IO;
using FluentValidation;


namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [Validator(typeof(FieldKeyValueListValidator))]
    public class FieldKeyValueList : CampaignVariableBase, ICampaignVariable, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable, IExtensibleDataObject
    {
        /// <summary>
        /// Carries unrecognized serialized members through a round trip.
        /// </summary>
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember()]
        public List<KeyValuePair> KeyValueListValue { get; set; }

        [DataMember()]
        public bool IsInPushPortal { get; set; }

        [DataMember()]
        public byte PushPortalOrder { get; set; }

        //Deprecated. This Field is not used if the portal no longer uses shared fields.
        [DataMember()]
        [Obsolete("The portal no longer uses shared fields")]
        public bool IsSharedInPushPortal { get; set; }

        public FieldKeyValueList()
        {
            DataType = VariableFieldDataTypes.typeKeyValuePairList;
            // Set here, so every new instance starts as output-only, as FieldLinkList does.
            OutputOnly = true;
        }

        public void SetValue(object value)
        {
            // The list is stored by reference, so later changes the caller makes to it show in
            // this field.
            if (value is List<KeyValuePair>)
            {
                KeyValueListValue = (List<KeyValuePair>)value;
                
            }
            else
            {
                throw new InvalidDataException();
            }
        }

        public object GetValue()
        {
            return KeyValueListValue;
        }

        public object ConvertValueFromString(string value)
        {
            throw new NotImplementedException();
        }

        public bool IsEqual(string serializedValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// For the pairs (a, 1) and (b, 2) this gives "a: 1, b: 2".
        /// </summary>
        public string GetValueAsString()
        {
            // Each entry as "Key: Value", joined by commas; no list gives an empty string.
            return this.KeyValueListValue == null ? "" : string.Join(", ", this.KeyValueListValue.Select(m => $"{m.Key}: {m.Value}"));
        }
    }
}
