/*
 * Extends the tag with a serialized IsDeleted flag for archived tag rows.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class EvvovelTagArchive : EvvovelTag, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
