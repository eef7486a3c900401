using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Converts an ErrorLog into an Archive version
/// </summary>
/// <seealso cref="Evvovel.Core.Data.Shared.ErrorLog" />
/// <seealso cref="Evvovel.Core.Data.Shared.IArchiveDeletedItem" />
[DataContract]
public class ErrorLogArchive : ErrorLog, IArchiveDeletedItem
{
    /// <summary>
    /// Gets or sets a value indicating whether this instance is deleted.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is deleted; otherwise, <c>false</c>.
    /// </value>
    [DataMember]
    public bool IsDeleted { get; set; }
}
