/*
 * Adds a deletion flag, defaulting to false, to a planned outage record.
 */
namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class PlannedOutageArchive : PlannedOutageRecord, IArchiveDeletedItem
{
	[DataMember]
	public bool IsDeleted { get; set; } = false;
}
