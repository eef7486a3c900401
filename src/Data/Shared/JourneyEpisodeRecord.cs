/*
 * Links a journey id to an episode id, with no validator checking either.
 */
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	public class JourneyEpisodeRecord : TablePrerequisite
	{
		[DataMember]
		public Guid JourneyId { get; set; }

		[DataMember]
		public Guid EpisodeId { get; set; }
	}
}
