/*
 * Extends the tag type with a serialized IsDeleted flag for archived tag type rows.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class EvvovelTagTypeArchive : EvvovelTagType, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
