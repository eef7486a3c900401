using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// An archived JourneyGroupEF.
    /// </summary>
    [DataContract]
    public class JourneyGroupEFArchive : JourneyGroupEF, IArchiveDeletedItem
    {
        /// <summary>
        /// Is this object deleted?
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
