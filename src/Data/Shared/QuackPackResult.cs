/*
 * A table record holding whether a message was sent and which connection type applied.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    public class QuackPackResult : TablePrerequisite
    {
        [DataMember]
        public bool MessageSent { get; set; }
        [DataMember]
        public Auth0ConnectionType ConnectionType { get; set; }
    }
}
