/*
 * User behavior record with an IsDeleted flag, marking it as an IArchiveDeletedItem.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	public class UserBehaviorArchive : UserBehaviorRecord, IArchiveDeletedItem
	{
		[DataMember]
		public bool IsDeleted { get; set; }

		public UserBehaviorArchive()
		{
		}
	}
}
