using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// An archived JourneyExecutionLogRecord.
    /// </summary>
    [DataContract]
    public class JourneyExecutionLogArchive : JourneyExecutionLogRecord, IArchiveDeletedItem
    {
        /// <summary>
        /// Is this object deleted?
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
