/*
 * Adds a deletion flag, defaulting to false, to a predefined field record.
 */
namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class PredefinedFieldArchive : PredefinedFieldRecord, IArchiveDeletedItem
{
	[DataMember]
	public bool IsDeleted { get; set; } = false;
}
