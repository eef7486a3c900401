/*
 * Holds one language's opt-in text and opt-in reminder text for a message group. The group
 * validator applies this entry's validator to every element of its Messages list.
 */
using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract, EvvovelEFDataType]
    [ValidatorAttribute(typeof(MessagingNumberMessageGroupMessagesValidator))]
    public class MessagingNumberMessageGroupMessages : TablePrerequisite
    {
        [DataMember]
        public LocalizationLanguageCode Language { get; set; }

        [DataMember]
        public string OptInReminderText { get; set; }

        [DataMember]
        public string OptInText { get; set; }

        public MessagingNumberMessageGroupMessages()
        {
            Id = Guid.NewGuid();
        }
    }

    public class MessagingNumberMessageGroupMessagesValidator : AbstractValidator<MessagingNumberMessageGroupMessages>
    {
        public MessagingNumberMessageGroupMessagesValidator()
        {
            // Language must not be the enum's default value and OptInText must be non-empty, while
            // the reminder text is optional.
            RuleFor(x => x.Language).NotEmpty();            
            RuleFor(x => x.OptInText).NotEmpty();
        }
    }
}
