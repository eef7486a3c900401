/*
 * Validates a messaging number record with FluentValidation. It checks the version, number, name,
 * country code and privacy policy URL, and delegates each message group and core message to its
 * own validator. A custom rule runs only when opt-in is required. It demands at least one message
 * group and reports the first message lacking opt-in text, or lacking reminder text when reminders
 * are on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    public class MessagingNumberRecordValidator : AbstractValidator<MessagingNumberRecord>
    {
        public MessagingNumberRecordValidator()
        {
            // Keep in mind we have the specific validators in the Data Service so there is no require for us to
            // have them here, but we've seen issues in Studio where these validators are not reached
            RuleFor(x => x.Version).NotEqual(VersionType.None);
            RuleFor(x => x.Number).NotEmpty();
           
            RuleFor(x => x.Number).IsValidTextMessageSender();
            RuleFor(x => x.Name).NotEmpty();
            RuleFor(x => x.Name).MaximumLength(50);
            RuleFor(x => x.DefaultCountryCode).MaximumLength(CountryCodeValidator.EvvovelCountryCodeMaxLength);
            RuleFor(x => x.PrivacyPolicyUrl).NotEmpty();
            RuleForEach(x => x.MessageGroups)
                .SetValidator(new MessagingNumberMessageGroupValidator());
            // NotEmpty here applies to each element, so every group must be non-null. The custom
            // rule below checks that at least one group exists.
            When(x => x.OptInRequired,
                () => RuleForEach(x => x.MessageGroups).NotEmpty()
                    .WithMessage($"If opt in is required there must be at least one defined message group")
            );
            RuleForEach(x => x.CoreMessages)
                .SetValidator(new MessagingNumberCoreMessagesValidator());
            When(x => x.AreIncomingMessagesSupported,
                () => RuleForEach(x => x.CoreMessages).NotEmpty()
                    .WithMessage($"If incoming messages are supported there must be at least one defined core message")
            );
            // Returns at once when opt-in is off. A null or empty list adds one failure, and the
            // loops then see no groups.
            RuleFor(x => x.MessageGroups).Custom((val, context) =>
            {
                // declared opt in message locally to avoid accessing InstanceToValidate 3 times for no reason
                var optInRequired = context.InstanceToValidate.OptInRequired;
                // Reminder text is demanded only when opt-in is required and SendOptInReminder is
                // set.
                var optInReminderRequired = optInRequired && context.InstanceToValidate.SendOptInReminder;
                if (!optInRequired)
                    return;
                if (val == null || !val.Any())
                {
                    context.AddFailure("Messaging number is set to have opt-in required but no opt-in is " +
                                        "specified.");
                }

                // Once set, no further message is checked, so the loops add at most one failure in
                // total. For example, two groups whose messages both lack OptInText produce a
                // single failure naming the first group.
                var hasOptInError = false;
                foreach (var messageGroup in val ?? new List<MessagingNumberMessageGroup>())
                {
                    foreach (var message in messageGroup.Messages ?? new List<MessagingNumberMessageGroupMessages>())
                    {
                        if (!hasOptInError && string.IsNullOrEmpty(message.OptInText))
                        {
                            context.AddFailure(
                                $"Messaging number is set to have opt-in required but no opt-in is " +
                                $"specified in {messageGroup.Name}.");
                            hasOptInError = true;
                        }
                        else if (!hasOptInError && optInReminderRequired &&
                                 string.IsNullOrEmpty(message.OptInReminderText))
                        {
                            context.AddFailure(
                                $"Messaging number is set to have opt-in reminder required " +
                                $"but no reminder is specified in {messageGroup.Name}.");
                            hasOptInError = true;
                        }
                    }
                }
            });
        }
    }
}
