/*
 * Describes a planned outage by its pre-notice start, start and end times, its type and feature,
 * and its notice and title texts. The validator requires every time to be set and requires the
 * three times to fall in that order.
 */
namespace Evvovel.Core.Data.Shared;

[DataContract]
[ValidatorAttribute(typeof(PlannedOutageRecordValidator))]
[EvvovelEFDataType]
public class PlannedOutageRecord : TablePrerequisite, ITitled
{
    [DataMember]
    public DateTime PreNoticeStarts { get; set; }
    [DataMember]
    public DateTime Starts { get; set; }
    [DataMember]
    public DateTime Ends { get; set; }
    [DataMember]
    public PlannedOutageType Type { get; set; }

    [DataMember]
    public PlannedOutageFeature Feature { get; set; }
    [DataMember]
    public string PreNotice { get; set; } = "";
    [DataMember]
    public string Notice { get; set; } = "";
    [DataMember]
    public string PreTitle { get; set; }
    [DataMember]
    public string Title { get; set; }
    [DataMember]
    public string MoreInfoUrl { get; set; }
}

public class PlannedOutageRecordValidator : AbstractValidator<PlannedOutageRecord>
{
	public PlannedOutageRecordValidator()
	{
		// With FluentValidation, NotEmpty on a DateTime or an enum rejects the default value, so
		// an unset time or a zero Type or Feature fails.
		RuleFor(x => x.Starts).NotEmpty();
		RuleFor(x => x.Ends).NotEmpty();
		RuleFor(x => x.PreNoticeStarts).NotEmpty();
		RuleFor(x => x.Type).NotEmpty();
		RuleFor(x => x.Feature).NotEmpty();
		// The 300-character cap covers only the two notice texts; PreTitle, Title and MoreInfoUrl
		// have no rules here.
		RuleFor(x => x.PreNotice).MaximumLength(300);
		RuleFor(x => x.Notice).MaximumLength(300);

		// Both comparisons are strict: PreNoticeStarts 08:00, Starts 09:00 and Ends 09:00 fails,
		// because Ends must be later than Starts, not equal to it.
		RuleFor(c => c.Ends).GreaterThan(c => c.Starts);
		RuleFor(c => c.Starts).GreaterThan(c => c.PreNoticeStarts);
	}
}
