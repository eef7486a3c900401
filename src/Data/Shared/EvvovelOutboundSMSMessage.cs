using FluentValidation;
using System.Runtime.Serialization;
using System;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Added to decouple it partly from messaging api
/// </summary>
[Validator(typeof(EvvovelOutboundSMSMessageValidator))]
public class EvvovelOutboundSMSMessage : TablePrerequisite, IExtensibleDataObject
{
    /// <summary>
    /// This will be the messaging number provider associated with whatever is sending this message. Right now that's the name of the device that sends the message,
    /// but that will change
    /// </summary>
    [DataMember]
    public MessagingNumberProvider Provider { get; set; }
    /// <summary>
    /// Whether the code being used to send the message is a long, short, or alpha code
    /// </summary>
    [DataMember]
    public MessagingNumberType MessagingNumberType { get; set; }
    /// <summary>
    /// The messaging number id if available. When the messaging number type is set to alpha code, this property
    /// must be set and a value must be passed in. Otherwise, the message will not be sent.
    /// </summary>
    [DataMember]
    public Guid MessagingNumberId { get; set; }
    [NotDataMember]
    public MessagingNumberRecord MessagingNumber { get; set; }
    /// <summary>
    /// This will either be the explicit MDN that another system is sending, or more likely the short-code or long-code associtated with the device doing the sending
    /// </summary>
    [DataMember]
    public string From { get; set; }
    /// <summary>
    /// This should be the user id for the contact who the message was sent to (or should be sent to).
    /// 
    /// This is also known as the Subscriber Id or the Contact Id
    /// </summary>
    [DataMember]
    public Guid RecipientId { get; set; }
    /// <summary>
    /// This is the actual message to be sent
    /// </summary>
    [DataMember]
    public string Message { get; set; }
    /// <summary>
    /// This is the object that is sending the message, which is used for analytics. Right now this is the journey id.
    /// </summary>
    [DataMember]
    public Guid SendingObjectId { get; set; }
    /// <summary>
    /// This is the way to differentiate between "SendingObjectId" and what type of object that is. It's also important for analytics, as we count (for instance)
    /// unique/new contacts selected for our outbound communications based on the journey id
    /// </summary>
    [DataMember]
    public MessageObjectTypes SendingObjectType { get; set; }

    /// <summary>
    /// Stored form of the media list used by the data layer in place of the list itself.
    /// </summary>
    private String _storedIncludeMediaURL { get; set; }
    /// <summary>
    /// If media (i.e. MMS) should be sent along with this message, those file should be included here, and will be downloaded and sent along with this message
    /// </summary>
    [DataMember]
    [EFBackingMember("_storedIncludeMediaURL")]
    public List<String> IncludeMediaURL { get; set; }

    /// <summary>
    /// Is this a "call the ball" message? Usually used for internal notifications.
    /// </summary>
    [DataMember]
    public bool CallTheBall { get; set; }
    /// <summary>
    /// This is the unique ID that will be used to track a message all the way from it's initial touch point (i.e. an API call) through the rest of its life cycle. 
    /// </summary>
    [DataMember]
    public Guid TraceId { get; set; }
    #region IExtensibleDataObject Members

    /// <summary>
    /// Keeps members unknown to this contract so a round trip through serialization does not drop
    /// them.
    /// </summary>
    private ExtensionDataObject theData;
    public virtual ExtensionDataObject ExtensionData
    {
        get { return theData; }
        set { theData = value; }
    }

    #endregion
    /// <summary>
    /// Just some intialization
    /// </summary>
    public EvvovelOutboundSMSMessage()
    {
        // Starts as an empty list so callers can add media without a null check, and no media
        // means a plain text message.
        IncludeMediaURL = new List<string>();

        // A fresh message always has its own id, so one built and queued without a store still has
        // an identity.
        Id = Guid.NewGuid();
    }

    /// <summary>
    /// A null record leaves every messaging number field untouched, so earlier values for provider,
    /// type and id survive.
    /// </summary>
    public void SetMessagingNumberPropreties(MessagingNumberRecord messagingNumber)
    {
        if (messagingNumber != null)
        {
            MessagingNumber = messagingNumber;
            // The id, provider and type are copied from the same record so they never disagree
            // with the attached MessagingNumber.
            MessagingNumberId = messagingNumber.Id;
            Provider = messagingNumber.Provider;
            MessagingNumberType = messagingNumber.Type;
        }
    }
}

public class EvvovelOutboundSMSMessageValidator : AbstractValidator<EvvovelOutboundSMSMessage>
{
    public EvvovelOutboundSMSMessageValidator()
    {
        RuleFor(x => x.Message).NotEmpty();
        RuleFor(x => x.RecipientId).NotEmpty();
        RuleFor(x => x.SendingObjectType).NotEqual(MessageObjectTypes.Other);

        // Only alpha codes require an id; for long and short codes an empty id passes here.
        RuleFor(x => x.MessagingNumberId)
            .Custom((val, context) =>
            {
                if(context.InstanceToValidate.MessagingNumberType == MessagingNumberType.AlphaCode)
                {
                    if(val == Guid.Empty)
                    {
                        context.AddFailure("The messaging number id must be set when the messaging number type is alpha code");
                    }
                }
            });


        // The sender is checked against both the provider and the number type, so setting From
        // alone is not enough.
        EvvovelValidators.IsValidMessageProviderSender(RuleFor(x => x.From), x => x.Provider, x => x.MessagingNumberType);
    }
}
