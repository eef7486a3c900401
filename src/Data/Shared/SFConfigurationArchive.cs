/*
 * Archived copy of an SFConfigurationRecord that also carries a deletion flag.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[DataContract]
public class SFConfigurationArchive : SFConfigurationRecord, IArchiveDeletedItem
{
    [DataMember]
    public bool IsDeleted { get; set; }
}
