/*
 * Holds one name/value pair for a journey send. Value is typed object, and ExtensionData keeps
 * members the contract does not declare across a round trip.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class SubscriberVariable : KnownTypesBase, IExtensibleDataObject
    {
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public object Value { get; set; }
    }
}
