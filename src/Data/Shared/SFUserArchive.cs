using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Archived copy of a user.
    /// </summary>
    [DataContract]
    public class SFUserArchive : SFUser, IArchiveDeletedItem
    {
        /// <summary>
        /// Shows whether a user has been deleted or not.
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }
        
        /// <summary>
        /// Instantiates a new instance of the SFUserArchive class
        /// </summary>
        public SFUserArchive() { }
    }
}
