using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Records which side currently holds a text conversation between one messaging number and one
/// subscriber phone number.
/// </summary>
[DataContract]
[Validator(typeof(CallTheBallRecordValidator))]
public class CallTheBallRecord : TablePrerequisite, IExtensibleDataObject
{
    /// <summary>
    /// Holds members not declared on this contract so data written by a newer contract survives a
    /// read and write round trip.
    /// </summary>
    private ExtensionDataObject theData = null;

    public virtual ExtensionDataObject ExtensionData
    {
        get
        {
            return this.theData;
        }

        set
        {
            this.theData = value;
        }
    }

    [DataMember]
    [EvvovelIdReference(typeof(MessagingNumberRecord))]
    public Guid LongShortCode { get; set; }

    [DataMember]
    public string SubscriberPhoneNumber { get; set; }

    [DataMember]
    public CallTheBallPlatform WhoHasTheBall { get; set; }

    /// <summary>
    /// Builds a string that is used for the purposes of skippping copying to the lower level environments
    /// </summary>
    /// <returns>String that can be used for comparison</returns>
    public string GetCompareString()
    {
        // Lower-casing the phone number makes the comparison case-insensitive for that part.
        // SubscriberPhoneNumber must not be null here or this throws.
        return $"{this.LongShortCode}-{this.SubscriberPhoneNumber.ToLower()}";
    }
}

public class CallTheBallRecordValidator : AbstractValidator<CallTheBallRecord>
{
    public CallTheBallRecordValidator()
    {
        this.RuleFor(x => x.LongShortCode).NotEmpty();
        this.RuleFor(x => x.SubscriberPhoneNumber).NotEmpty();
        // NotEmpty on an enum rejects its default value, so the default member cannot be stored as
        // the ball holder.
        this.RuleFor(x => x.WhoHasTheBall).NotEmpty();
    }
}
