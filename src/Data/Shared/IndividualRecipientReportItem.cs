/*
 * One flat per-recipient report row that joins subscriber, trace, child journey and business
 * entity ids with name, phone, language, entry method and journey progress; it has no base class
 * and no validator, so nothing here requires the ids to be filled.
 */
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	public class IndividualRecipientReportItem
	{
		[DataMember]
		public Guid SubscriberId { get; set; }

		[DataMember]
		public Guid TraceId { get; set; }

		[DataMember]
		public Guid ChildJourneyId { get; set; }

		[DataMember]
		public Guid BusinessEntityId { get; set; }

		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string PhoneNumber { get; set; }

		[DataMember]
		public JourneyEntryMethod EntryMethod { get; set; }

		[DataMember]
		public LocalizationLanguageCode Language { get; set; }

		[DataMember]
		public DateTime CreatedDate { get; set; }

		[DataMember]
		public string JourneyName { get; set; }

		[DataMember]
		public int NumberOfEpisodes { get; set; }

		[DataMember]
		public decimal PercentComplete { get; set; }
	}
}
