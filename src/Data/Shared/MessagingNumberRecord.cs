using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Class for a message number record
    /// </summary>
    [DataContract]
    [Validator(typeof(MessagingNumberRecordValidator))]
    [EvvovelEFDataType]
    public class MessagingNumberRecord : TablePrerequisite, INamed
    {
        /// <summary>
        /// Records the name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Records the provider.
        /// </summary>
        [DataMember]
        public MessagingNumberProvider Provider { get; set; }

        /// <summary>
        /// Records the type.
        /// </summary>
        [DataMember]
        public MessagingNumberType Type { get; set; }

        /// <summary>
        /// Records the number.
        /// </summary>
        [DataMember]
        public string Number { get; set; }

        /// <summary>
        /// Records the default country code.
        /// </summary>
        [DataMember]
        public string DefaultCountryCode { get; set; }

        /// <summary>
        /// Records the country.
        /// </summary>
        [DataMember]
        public CountryCode Country { get; set; }

        /// <summary>
        /// Whether the provider supports incoming messages
        /// </summary>
        [DataMember]
        public bool AreIncomingMessagesSupported { get; set; }

        /// <summary>
        /// Records the opt-in required property.
        /// </summary>
        [DataMember]
        public bool OptInRequired { get; set; }

        /// <summary>
        /// Determines whether or not Evvovel will send auto replies to subscribers.
        /// </summary>
        [DataMember]
        public bool SendOptInReminder { get; set; }
        
        /// <summary>
        /// Privacy Policy URL to provide when adding new users
        /// </summary>
        [DataMember]
        public string PrivacyPolicyUrl { get; set; }

        /// <summary>
        /// Time between when the subscriber is added to a Journey and when Evvovel attempts to
        /// send an opt-in reminder.
        /// </summary>
        [DataMember]
        public TimeSpan OptInReminderDelayTimeSpan { get; set; }

        /// <summary>
        /// Persisted string form of MessageGroups, linked through EFBackingMember; renaming it
        /// breaks that mapping.
        /// </summary>
        private string _storedMessageGroups { get; set; }
        
        /// <summary>
        /// Records the message groups list.
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedMessageGroups))]
        public List<MessagingNumberMessageGroup> MessageGroups { get; set; }

        /// <summary>
        /// Persisted string form of CoreMessages, linked through EFBackingMember in the same way.
        /// </summary>
        private string _storedCoreMessages { get; set; }

        /// <summary>
        /// Records the core messages list.
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedCoreMessages))]
        public List<MessagingNumberCoreMessages> CoreMessages { get; set; }
        
        /// <summary>
        /// Whether or not this messaging number is shared with Dornedex
        /// </summary>
        [DataMember]
        public bool SharedWithDornedex { get; set; }

        /// <summary>
        /// MessagingNumberRecord constructor
        /// </summary>
        public MessagingNumberRecord()
        {
            // Each new record gets a fresh id here; deserialized or loaded values overwrite it
            // afterwards.
            Id = Guid.NewGuid();
            // Lists start empty rather than null so the lookups below can run LINQ without null
            // checks.
            MessageGroups = new List<MessagingNumberMessageGroup>();
            CoreMessages = new List<MessagingNumberCoreMessages>();
        }

        /// <summary>
        /// Get the <see cref="MessagingNumberCoreMessages"/> for a specific language. If not found falls back to English
        /// </summary>
        /// <param name="language">The desired language type</param>
        public MessagingNumberCoreMessages GetCore(LocalizationLanguageCode language)
        {
            // Falls back to English; returns null when neither the requested language nor English
            // exists.
            return CoreMessages.FirstOrDefault(c => c.Language == language) ??
                   CoreMessages.FirstOrDefault(c => c.Language == LocalizationLanguageCode.English);
        }

        /// <summary>
        /// Get the <see cref="MessagingNumberMessageGroup"/> for a specific id. If not found returns the first group
        /// </summary>
        /// <param name="id">The desired group id</param>
        public MessagingNumberMessageGroup GetGroup(Guid id)
        {
            // An unknown id falls back to the first group, so the wrong group's texts may be
            // returned rather than none; null only when there are no groups.
            return MessageGroups.FirstOrDefault(c => c.Id == id) ??
                   MessageGroups.FirstOrDefault();
        }
        
        /// <summary>
        /// For mobile messaging
        /// </summary>
        /// <param name="groupId">The group id</param>
        /// <param name="language">Which language to get the opt in text for</param>
        /// <returns>The opt in text</returns>
        public string GetOptInText(Guid groupId, LocalizationLanguageCode language)
        {
            // A missing group or language shows up as a null dereference, which is turned into an
            // error string instead of being thrown.
            try
            {
                // Callers always get a string back, either the real text or an "Error:" message.
                return GetGroup(groupId).GetLanguage(language).OptInText;
            }
            catch (Exception)
            {
                return $"Error: OptInText does not exist for {groupId}-{language}";
            }
        }

        /// <summary>
        /// For mobile messaging
        /// </summary>
        /// <param name="groupId">The group id</param>
        /// <param name="language">Which language to get the opt in reminder for</param>
        /// <returns>The opt in reminder text</returns>
        public string GetOptInReminderText(Guid groupId, LocalizationLanguageCode language)
        {
            try
            {
                // Same fallback chain as GetOptInText, so an unknown group id reads the first
                // group's reminder.
                return GetGroup(groupId).GetLanguage(language).OptInReminderText;
            }
            catch (Exception)
            {
                // Same message form as the opt-in text error, naming the reminder instead.
                return $"Error: OptInReminder does not exist for {groupId}-{language}";
            }
        }

        /// <summary>
        /// Gets the Stop/Quit language text.
        /// </summary>
        /// <param name="language">Which language to get the stop text for.</param>
        /// <returns>The stop text</returns>
        public string GetStopText(LocalizationLanguageCode language)
        {
            try
            {
                // A null result from GetCore, when neither the language nor English exists, is
                // caught below.
                return GetCore(language).StopMessage;
            }
            catch (Exception)
            {
                return $"Error: StopText does not exist for {language}";
            }
        }

        /// <summary>
        /// Gets the Help language text.
        /// </summary>
        /// <param name="language">Which language to get the help text for.</param>
        /// <returns>The help text</returns>
        public string GetHelpText(LocalizationLanguageCode language)
        {
            try
            {
                // Uses the same language-then-English fallback as GetStopText.
                return GetCore(language).HelpMessage;
            }
            catch (Exception)
            {
                return $"Error: HelpText does not exist for {language}";
            }
        }
        
    }
}
