/*
 * Records a text sent to a subscriber through a messaging number, with its message type, and
 * validates that all three fields are set.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataSentMessagingNumberTextValidator))]
	public class ReportingDataSentMessagingNumberText : TablePrerequisite
	{
		[DataMember]
		public Guid SubscriberId { get; set; }

		[DataMember]
		[EvvovelIdReference(typeof(MessagingNumberRecord), false)]
		public Guid MessagingNumberId { get; set; }

		[DataMember]
		public ReportingSentTextMessagingNumberMessageTypes MessageType { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataSentMessagingNumberTextValidator : AbstractValidator<ReportingDataSentMessagingNumberText>
	{
		public ReportingDataSentMessagingNumberTextValidator()
		{
			RuleFor(x => x.SubscriberId).NotEmpty();
			RuleFor(x => x.MessagingNumberId).NotEmpty();
			RuleFor(x => x.MessageType).NotEmpty();
		}
	}
}
