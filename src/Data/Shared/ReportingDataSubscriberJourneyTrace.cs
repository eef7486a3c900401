/*
 * Links a subscriber and scrubbed phone number to a child journey, with entry method, language,
 * user, external id and import error, and a validator requiring the ids, the phone number and an
 * entry method.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingSubscriberJourneyTraceValidator))]
	public class ReportingDataSubscriberJourneyTrace : TablePrerequisite
	{
		[DataMember]
		public Guid SubscriberId { get; set; }
		
		[DataMember]
		public string ScrubbedPhoneNumber { get; set; }

		[DataMember]
		[EvvovelIdReference(typeof(ChildJourney), false)]
		public Guid ChildJourneyId { get; set; }

		[DataMember]
		public bool ExcludeFromReport { get; set; }
		
		[DataMember]
		public LocalizationLanguageCode Language { get; set; }

		[DataMember]
		public JourneyEntryMethod EntryMethod { get; set; }

		[DataMember]
		public Guid UserId { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }

		[DataMember]
		public string ExternalId { get; set; }

		[DataMember]
		public ImportErrorType ImportError { get; set; }
	}

	public class ReportingSubscriberJourneyTraceValidator : AbstractValidator<ReportingDataSubscriberJourneyTrace>
	{
		public ReportingSubscriberJourneyTraceValidator()
		{
			// The inherited Id must already be set, not Guid.Empty, when this runs.
			RuleFor(x => x.Id).NotEmpty();
			RuleFor(x => x.SubscriberId).NotEmpty();
			RuleFor(x => x.ScrubbedPhoneNumber).NotEmpty();
			RuleFor(x => x.ChildJourneyId).NotEmpty();
			// NotEqual(default) rejects the enum's zero value, the same test NotEmpty makes on
			// enums elsewhere; the phone number also gets two rules, non-empty and at most 20
			// characters.
			RuleFor(x => x.EntryMethod).NotEqual(default(JourneyEntryMethod));
			RuleFor(x => x.ScrubbedPhoneNumber).MaximumLength(20);
		}
	}
}
