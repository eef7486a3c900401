/*
 * Timer record with an IsDeleted flag, marking it as an IArchiveDeletedItem.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	public class EvvovelTimerArchive : EvvovelTimerRecord, IArchiveDeletedItem
	{
		[DataMember]
		public bool IsDeleted { get; set; }

		public EvvovelTimerArchive()
		{
		}
	}
}
