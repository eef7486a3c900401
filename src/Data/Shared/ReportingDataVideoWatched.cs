/*
 * Records one video playback event for a trace and episode: status, event time, total length and a
 * percent, plus page and logger versions. CalculatePercent derives a clamped percent from the two
 * times but does not write it to Percent, so a caller must assign it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataVideoWatchedValidator))]
	public class ReportingDataVideoWatched : TablePrerequisite
	{
		[DataMember]
		public Guid TraceId { get; set; }

		[DataMember]
		public Guid EpisodeId { get; set; }

		[DataMember]
		public string VideoId { get; set; }

		[DataMember]
		public ReportingDataVideoWatchedStatus VideoWatchedStatus { get; set; }

		[DataMember]
		[DataType("decimal(10, 7)")]
		public decimal EventVideoTime { get; set; }

		[DataMember]
		[DataType("decimal(10, 7)")]
		public decimal VideoTotalTime { get; set; }

		[DataMember]
		[DataType("decimal(5, 2)")]
		public decimal Percent { get; set; }

		[DataMember]
		public string LandingPageVersion { get; set; }
		
		[DataMember]
		public string LoggerVersion { get; set; }

		/// <summary>
		/// Divides event time by total time, scales to 100 and rounds to four places; e.g. 30 of
		/// 120 gives 25.0000, and 130 of 120 gives 108.3333, which is clamped to 100.
		/// </summary>
		public decimal CalculatePercent()
		{
			try
			{
				if (EventVideoTime < 0 || VideoTotalTime < 0)
					return 0;

				var tempResult = Math.Round(EventVideoTime / VideoTotalTime * 100, 4);

				if (tempResult < 0)
					return 0;

				if (tempResult > 100)
					return 100;

				return tempResult;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataVideoWatchedValidator : AbstractValidator<ReportingDataVideoWatched>
	{
		public ReportingDataVideoWatchedValidator()
		{
			RuleFor(x => x.TraceId).NotEmpty();
			RuleFor(x => x.EpisodeId).NotEmpty();
			RuleFor(x => x.VideoWatchedStatus).NotEmpty();
			RuleFor(x => x.VideoTotalTime).NotEmpty();
			RuleFor(x => x.LandingPageVersion).MaximumLength(25);
			RuleFor(x => x.LoggerVersion).MaximumLength(25);
			RuleFor(x => x.VideoId).NotEmpty();
		}
	}
}
