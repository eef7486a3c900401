/*
 * Stores the browser name, viewport size and tracking text for a parent given by an id and a type,
 * with the validator that the Validator attribute names.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(ReportingDataBrowserInformationValidator))]
	public class ReportingDataBrowserInformation : TablePrerequisite
	{
		[DataMember]
		public Guid ParentId { get; set; }

		[DataMember]
		public ReportingDataReportingDataBrowserInformationParentTypes ParentType { get; set; }

		[DataMember]
		public string Browser { get; set; }

		[DataMember]
		public int Width { get; set; }

		[DataMember]
		public int Height { get; set; }

		[DataMember]
		public string TrackingInfo { get; set; }

		[DataMember]
		public bool ImportedFromPostgres { get; set; }
	}

	public class ReportingDataBrowserInformationValidator : AbstractValidator<ReportingDataBrowserInformation>
	{
		public ReportingDataBrowserInformationValidator()
		{
			// NotEmpty fails on Guid.Empty and on the enum's zero value, so both parent fields
			// must be set; browser, size and tracking text go unchecked.
			RuleFor(x => x.ParentId).NotEmpty();
			RuleFor(x => x.ParentType).NotEmpty();
		}
	}
}
