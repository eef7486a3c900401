/*
 * Groups per-language opt-in messages under a name, along with custom campaign variables. It
 * resolves the messages for a requested language with an English fallback. The validator requires
 * a name and runs the message validator on each entry.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract, EvvovelEFDataType]
    [ValidatorAttribute(typeof(MessagingNumberMessageGroupValidator))]
    public class MessagingNumberMessageGroup : TablePrerequisite, INamed
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<MessagingNumberMessageGroupMessages> Messages { get; set; }

        [DataMember]
        public List<ICampaignVariable> CustomRequiredVariables { get; set; }

        /// <summary>
        /// The constructor gives each instance a fresh Id and empty lists, so a new group can have
        /// messages added or searched without null checks.
        /// </summary>
        public MessagingNumberMessageGroup()
        {
            Id = Guid.NewGuid();
            Messages = new List<MessagingNumberMessageGroupMessages>();
            CustomRequiredVariables = new List<ICampaignVariable>();
        }

        /// <summary>
        /// Returns the first entry for the requested language, otherwise the first English entry,
        /// otherwise null. For example, with French and English entries, asking for German gives
        /// English. It throws if Messages has been set to null.
        /// </summary>
        public MessagingNumberMessageGroupMessages GetLanguage(LocalizationLanguageCode language)
        {
            var msg = Messages.FirstOrDefault(c => c.Language == language);

            if (msg == null)
                msg = Messages.FirstOrDefault(c => c.Language == LocalizationLanguageCode.English);

            return msg;
        }
    }

    public class MessagingNumberMessageGroupValidator : AbstractValidator<MessagingNumberMessageGroup>
    {
        public MessagingNumberMessageGroupValidator()
        {            
            RuleFor(x => x.Name).NotEmpty();
            RuleForEach(x => x.Messages).SetValidator(new MessagingNumberMessageGroupMessagesValidator());
        }
    }
}
