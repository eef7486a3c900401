/*
 * Records an opt-in status and a trigger for a subscriber on a messaging number, and validates
 * that all four of those fields are set.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataSubscriberOptInEventValidator))]
	public class ReportingDataSubscriberOptInEvent : TablePrerequisite
	{
		[DataMember]
		public Guid SubscriberId { get; set; }

		[DataMember]
		[EvvovelIdReference(typeof(MessagingNumberRecord), false)]
		public Guid MessagingNumberId { get; set; }

		[DataMember]
		public ReportingDataOptInEventTrigger Trigger { get; set; }

		[DataMember]
		public EnumOptInStatus OptInStatus { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataSubscriberOptInEventValidator : AbstractValidator<ReportingDataSubscriberOptInEvent>
	{
		public ReportingDataSubscriberOptInEventValidator()
		{
			// Each rule is NotEmpty, so Guid.Empty ids and zero enum values for Trigger or
			// OptInStatus fail.
			RuleFor(x => x.SubscriberId).NotEmpty();
			RuleFor(x => x.Trigger).NotEmpty();
			RuleFor(x => x.OptInStatus).NotEmpty();
			RuleFor(x => x.MessagingNumberId).NotEmpty();
		}
	}
}
