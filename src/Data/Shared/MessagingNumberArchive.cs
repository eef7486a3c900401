using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Class of Message Number Archive
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class MessagingNumberArchive : MessagingNumberRecord, IArchiveDeletedItem
    {
        /// <summary>
        /// Indicates whether the item is deleted.
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
