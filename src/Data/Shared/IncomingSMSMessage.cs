/*
 * Holds an inbound SMS as a data-contract record: the subscriber's number, the short or long code
 * it reached, the text, and a message id and attempt number kept as strings. It also holds the
 * messaging number both as an id and as a record marked NotDataMember. The validator requires the
 * text and both phone numbers, and it requires a type defined by the enum.
 */
using FluentValidation;
using System.Runtime.Serialization;
using System;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[Validator(typeof(IncomingSMSMessageValidator))]
public class IncomingSMSMessage : TablePrerequisite, IExtensibleDataObject
{
    /// <summary>
    /// Holds members the data contract serializer reads but cannot map, so they are written back
    /// out when the object is serialized again.
    /// </summary>
    private ExtensionDataObject theData;
    #region IExtensibleDataObject Members
    public virtual ExtensionDataObject ExtensionData
    {
        get { return theData; }
        set { theData = value; }
    }
    #endregion

    [DataMember]
    public String SubscriberPhoneNumber { get; set; }

    [DataMember]
    public String MessageId { get; set; }

    [DataMember]
    public String AttemptNumber { get; set; }

    [DataMember]
    public String ShortLongCodePhoneNumber { get; set; }

    [DataMember]
    public String Message { get; set; }

    [DataMember]
    public IncomingMessageType Type { get; set; }

    [DataMember]
    public Guid MessagingNumberId { get; set; }

    [NotDataMember]
    public MessagingNumberRecord MessagingNumber { get; set; }
}

public class IncomingSMSMessageValidator : AbstractValidator<IncomingSMSMessage>
{
    public IncomingSMSMessageValidator()
    {
        RuleFor(x => x.Message).NotEmpty();
        // Twilio is 0, the enum's default, so the type is only checked to be one the enum defines.
        RuleFor(x => x.Type).IsInEnum();
        RuleFor(x => x.ShortLongCodePhoneNumber).NotEmpty();
        RuleFor(x => x.SubscriberPhoneNumber).NotEmpty();
    }
}
