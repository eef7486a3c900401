/*
 * Defines the shapes used to record subscriber behavior. An event is validated against a recipient
 * and a service source and is stamped with the UTC time when constructed. A tracking helper
 * captures a request's host and headers as text. An opt-in change stores GetLast(5) of a phone
 * number rather than the number itself, and a small class wraps a single text value.
 */
using System;
using System.Collections.Generic;
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared;

[Validator(typeof(SubscriberBehaviorEventValidator))]
public class SubscriberBehaviorEvent
{
    public Guid EventId { get; set; }
    public Guid RecipientId { get; set; }
    public string EventType { get; set; }
    public string EventSource { get; set; }
    public string EventDetails { get; set; }
    public string TrackingDetails { get; set; }
    public DateTime EventDatetime { get; set; }
    public SubscriberBehaviorServiceSourceType ServiceSourceType { get; set; }
    public Guid ServiceSourceId { get; set; }
    public Guid LandingPageId { get; set; }
    public bool ExcludeFromReport { get; set; }

    public SubscriberBehaviorEvent()
    {
        // Defaults to construction time in UTC, so an event recorded later than it happened must
        // have this overwritten.
        EventDatetime = DateTime.UtcNow;
    }

}

public class SubscriberBehaviorTrackigInfo
{
    public List<string> Headers { get; set; }
    public string Host { get; set; }

    /// <summary>
    /// Replaces any earlier header list and writes each header as key:value. A header with several
    /// values appears in StringValues' comma-joined form.
    /// </summary>
    public void SetHttpRequestInfo(HttpRequest request)
    {
        Headers = new List<string>();
        Host = request.Host.ToString();
        foreach (var item in request.Headers)
        {
            Headers.Add($"{item.Key}:{item.Value}");
        }
    }
}
public class SubscriberBehaviorEventValidator : AbstractValidator<SubscriberBehaviorEvent>
{
    public SubscriberBehaviorEventValidator()
    {
        RuleFor(x => x.EventType).NotEmpty();
        RuleFor(x => x.EventSource).NotEmpty();
        RuleFor(x => x.EventDetails).NotEmpty(); //can be event object
        RuleFor(x => x.RecipientId).NotEmpty();
        RuleFor(x => x.ServiceSourceId).NotEmpty();
        // NotEmpty on an enum rejects its default value, so a zero source type fails validation.
        RuleFor(x => x.ServiceSourceType).NotEmpty();
    }

}

/// <summary>
/// save optin/optout changes
/// </summary>
public class SubscriberBehaviorOptInStatusChange
{

    public string LongShortCode { get; set; }
    public string ScrubbedPhoneNumber { get; set; }
    public EnumOptInStatus OptInStatus { get; set; }
    public Guid SubscriberId { get; set; }

    public SubscriberBehaviorOptInStatusChange()
    {

    }
    public SubscriberBehaviorOptInStatusChange(string phoneNumber, Guid subscriberId)
    {
        ScrubbedPhoneNumber = phoneNumber.GetLast(5);
        SubscriberId = subscriberId;
    }
}

public class SubscriberBehaviorText
{
    public string Value { get; set; }
}
