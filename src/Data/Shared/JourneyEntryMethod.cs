/*
 * Byte-backed ways a recipient enters a journey; numbers differ from the obsolete JourneySendType,
 * where Integration is 1 rather than 2.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum JourneyEntryMethod : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Keyword")]
        TextKeywordIn = 1,
        [Description("Integration")]
        Integration = 2,
        [Description("Push Portal")]
        PushPortal = 3,
        [Description("Web Form")]
        RecipientSignupForm = 4,
        [Description("SMSless Journey")]
        SMSless = 5,
    }
}
