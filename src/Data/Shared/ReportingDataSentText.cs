/*
 * Records a sent text by message type for a trace and episode, with a validator whose id rule
 * depends on that type.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingSentTextValidator))]
	public class ReportingDataSentText : TablePrerequisite
	{
		[DataMember]
		public Guid TraceId { get; set; }

		[DataMember]
		public ReportingSentTextMessageTypes MessageType { get; set; }

		[DataMember]
		public Guid EpisodeId { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingSentTextValidator : AbstractValidator<ReportingDataSentText>
	{
		public ReportingSentTextValidator()
		{
			// TraceId is required only for Episode messages; other types may carry Guid.Empty, and
			// EpisodeId is checked for no type.
			RuleFor(x => x.TraceId).NotEmpty().When(c => c.MessageType == ReportingSentTextMessageTypes.Episode);
			RuleFor(x => x.MessageType).NotEmpty();
		}
	}
}
