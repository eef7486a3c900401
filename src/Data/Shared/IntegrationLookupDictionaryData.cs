/*
 * Describes, in serializable form, a lookup table that a filter or transformation needs: a key
 * name paired with how that table's keys and values are obtained, plus a ShouldOnlyUseKey flag.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    public class IntegrationLookupDictionaryInfo
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public IntegrationLookupValueInfo ValueInfo { get; set; }
    }

    [DataContract]
    [EvvovelEFDataType]
    public class IntegrationLookupValueInfo
    {
        [DataMember]
        public bool ShouldOnlyUseKey { get; set; }

        [DataMember]
        public DynamicDictionaryStringKeyInfo KeyInfo { get; set; }

        [DataMember]
        public DynamicStringInputInfo ValueInfo { get; set; }
    }
}
