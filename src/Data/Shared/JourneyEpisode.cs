/*
 * One episode entry in a journey: a reference to an episode template and its MileStoneOffset time
 * span. IsEnabled is marked NotDataMember, unlike the two contract members.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class JourneyEpisode : IExtensibleDataObject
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
        [EvvovelIdReference(typeof(IEpisodeTemplate))]
        public Guid EpisodeId { get; set; }
        [DataMember]
        public TimeSpan MileStoneOffset { get; set; }
        [NotDataMember]
        public bool IsEnabled { get; set; }
    }
}
