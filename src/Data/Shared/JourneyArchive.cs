/*
 * A Journey contract that adds an IsDeleted flag for IArchiveDeletedItem.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class JourneyArchive : Journey, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
