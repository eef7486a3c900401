/*
 * Byte-backed fields an integration transformation can produce as final output, numbered 1 to 7
 * with Unknown at zero never expected; the trailing comment on each member names the value type
 * that output carries, from strings and Guids to a language code, DateTime or variable object.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationTransformFinalOutputField : byte
    {
        [Description(@"There should never be an output with this type")]
        Unknown = 0,
        [Description(@"Output of a recipient Id for an external system")]
        ExternalRecipientId = 1, // String
        [Description(@"Output of the trace Id")]
        TraceId = 2, // Guid
        [Description(@"Output of the Child Journey Id")]
        ChildjourneyId = 3, // Guid
        [Description(@"Output of the Localization Language Code")]
        LanguageCode = 4, // LocalizationLanguageCode enum
        [Description(@"Output of the Phone Number")]
        PhoneNumber = 5, // String
        [Description(@"Output of the Milestone Date")]
        MilestoneDate = 6, // DateTime
        [Description(@"Output of a Campaign Variable")]
        Variable = 7, // Object
    }
}
