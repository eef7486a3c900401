/*
 * Records one landing page event for a trace and episode, with the element involved and the page
 * and logger versions, checked by the validator below.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataLandingPageEventValidator))]
	public class ReportingDataLandingPageEvent : TablePrerequisite
	{
		[DataMember]
		public Guid TraceId { get; set; }

		[DataMember]
		public Guid EpisodeId { get; set; }

		[DataMember]
		public ReportingDataLandingPageEventType EventType { get; set; }

		[DataMember]
		public string ComponentElement { get; set; }

		[DataMember]
		public string LandingPageVersion { get; set; }

		[DataMember]
		public string LoggerVersion { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataLandingPageEventValidator : AbstractValidator<ReportingDataLandingPageEvent>
	{
		public ReportingDataLandingPageEventValidator()
		{
			// The ids must not be Guid.Empty and EventType must not be its zero value; the length
			// caps let null strings pass, so only over-long text fails, e.g. a 26-character
			// version string.
			RuleFor(x => x.TraceId).NotEmpty();
			RuleFor(x => x.EpisodeId).NotEmpty();
			RuleFor(x => x.EventType).NotEmpty();
			RuleFor(x => x.LandingPageVersion).MaximumLength(25);
			RuleFor(x => x.LoggerVersion).MaximumLength(25);
			RuleFor(x => x.ComponentElement).MaximumLength(100);
		}
	}
}
