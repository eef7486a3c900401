/*
 * A link's text, URL and target as a data contract; LandingPageComponentButton holds a list of
 * them, and ExtensionData keeps unknown members across a serialize round trip.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class Link : TablePrerequisite, IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }

        [DataMember]
        public string LinkText { get; set; }

        [DataMember]
        public string URL { get; set; }

        [DataMember]
        public string Target { get; set; }
    }
}
