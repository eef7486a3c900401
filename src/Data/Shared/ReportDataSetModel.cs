/*
 * Holds one flat row of report data, and every property is opted in to DataContract serialization
 * through DataMember. Ids are nullable Guids, while names, the event type, the date and the video
 * durations are kept as strings.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract()]
    [EvvovelEFDataType()]
    public class ReportDataSetModel
    {
        public ReportDataSetModel()
        {
        }

        [DataMember()]
        public Guid? EvvovelRecipientId { get; set; }

        [DataMember()]
        public Guid? BusinessEntityId { get; set; }

        [DataMember()]
        public string? BusinessEntityName { get; set; }

        [DataMember()]
        public Guid? BusinessEntityParentId { get; set; }

        [DataMember()]
        public string? BusinessEntityParentName { get; set; }

        [DataMember()]
        public string? EventType { get; set; }

        [DataMember()]
        public Guid? JourneyId { get; set; }

        [DataMember()]
        public string? CompiledJourneyName { get; set; }

        /// <summary>
        /// The date is carried as text, so no format is parsed or enforced here.
        /// </summary>
        [DataMember()]
        public string? EventDate { get; set; }

        [DataMember()]
        public string? VideoTimeWatchedSeconds { get; set; }

        [DataMember()]
        public string VideoLengthSeconds { get; set; }
    }
}
