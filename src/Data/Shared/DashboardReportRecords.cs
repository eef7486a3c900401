using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Dashboard report record information
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class DashboardReportRecords : TablePrerequisite
    {
        /// <summary>
        /// Contains the business entity id related to the subscriber associated with the record
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(BusinessEntity), false)]
        public Guid BusinessEntityId { get; set; }
        
        /// <summary>
        /// Contains the child journey id the subscriber was associated with
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(ChildJourney), false)]
        public Guid ChildJourneyId { get; set; }
        
        /// <summary>
        /// Contains the event type for the record
        /// </summary>
        [DataMember]
        public string EventType { get; set; }
        
        /// <summary>
        /// Contains the subscriber id count for the record
        /// </summary>
        [DataMember]
        public int SubscriberIdCount { get; set; }
        
        /// <summary>
        /// Contains the journey id the subscriber was associated with
        /// </summary>
        [DataMember]
        public Guid JourneyId { get; set; }
        
        /// <summary>
        /// Contains the journey name the subscriber was associated with the record
        /// </summary>
        [DataMember]
        public string JourneyName { get; set; }
        
        /// <summary>
        /// Contains the rounded to the nearest month date for the record
        /// </summary>
        [DataMember]
        public DateTime EventDateMonth { get; set; }
        
        /// <summary>
        /// Contains the rounded to the nearest week date for the record
        /// </summary>
        [DataMember]
        public DateTime EventDateWeek { get; set; }
        
        /// <summary>
        /// Contains the video time watched in seconds for the record
        /// </summary>
        [DataMember]
        public decimal VideoTimeWatchedSeconds { get; set; }
        
        /// <summary>
        /// Contains the video length in seconds for the record
        /// </summary>
        [DataMember]
        public decimal VideoLengthSeconds { get; set; }
        
        /// <summary>
        /// Contains the video time watched in terms of percentage for the record
        /// </summary>
        [DataMember]
        public decimal VideoTimeWatchedPercentage { get; set; }
    }
}
