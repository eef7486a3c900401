/*
 * Holds one watched-percent figure for a video within a trace and episode, with page and logger
 * versions, checked by a validator that requires both ids and a nonzero percent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataVideoWatchedPercentStatValidator))]
	public class ReportingDataVideoWatchedPercentStat : TablePrerequisite
	{
		[DataMember]
		public Guid TraceId { get; set; }
		
		[DataMember]
		public Guid EpisodeId { get; set; }

		[DataMember]
		public string VideoId { get; set; }

		/// <summary>
		/// The custom type string describes five digits, two of them after the point, e.g. 100.00.
		/// </summary>
		[DataMember]
		[DataType("decimal(5, 2)")]
		public decimal Percent { get; set; }
		
		[DataMember]
		public string LandingPageVersion { get; set; }
		
		[DataMember]
		public string LoggerVersion { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataVideoWatchedPercentStatValidator : AbstractValidator<ReportingDataVideoWatchedPercentStat>
	{
		public ReportingDataVideoWatchedPercentStatValidator()
		{
			RuleFor(x => x.TraceId).NotEmpty();
			RuleFor(x => x.EpisodeId).NotEmpty();
			// NotEmpty on a decimal rejects 0, so a zero percent fails validation; VideoId is not
			// checked.
			RuleFor(x => x.Percent).NotEmpty();
			RuleFor(x => x.LandingPageVersion).MaximumLength(25);
			RuleFor(x => x.LoggerVersion).MaximumLength(25);
		}
	}
}
