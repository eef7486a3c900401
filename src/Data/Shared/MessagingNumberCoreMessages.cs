/*
 * Holds the help, stop and legal opt-out text a messaging number uses for one language. It
 * validates that the language, help message and stop message are set.
 */
using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract, EvvovelEFDataType]
    [ValidatorAttribute(typeof(MessagingNumberCoreMessagesValidator))]
    public class MessagingNumberCoreMessages : TablePrerequisite
    {
        [DataMember]
        public LocalizationLanguageCode Language { get; set; }

        [DataMember]
        public string HelpMessage { get; set; }

        [DataMember]
        public string StopMessage { get; set; }

        [DataMember]
        public string LegalOptOutText { get; set; }

        public MessagingNumberCoreMessages()
        {
            // Each constructed instance gets a fresh Guid Id, so new objects are distinct before
            // any Id is assigned.
            Id = Guid.NewGuid();
        }
    }

    public class MessagingNumberCoreMessagesValidator : AbstractValidator<MessagingNumberCoreMessages>
    {
        public MessagingNumberCoreMessagesValidator()
        {
            RuleFor(x => x.Language).NotEmpty();            
            RuleFor(x => x.HelpMessage).NotEmpty();            
            RuleFor(x => x.StopMessage).NotEmpty();
            // LegalOptOutText is optional but capped at 150 characters, and an empty value passes.
            RuleFor(x => x.LegalOptOutText).MaximumLength(150);
        }
    }
}
