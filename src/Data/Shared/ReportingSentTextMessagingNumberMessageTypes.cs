using System;
using System.Linq;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Type of message that was sent to the user from the Messaging number
    /// 
    /// Used in <see cref="Evvovel.Data.Reporting.ReportingSentTextMessagingNumberMessage.cs"/> 
    /// </summary>
    public enum ReportingSentTextMessagingNumberMessageTypes : byte
    {
        /// <summary>
        /// Value 2 is unused, and Debug at 100 is kept apart from the real message types.
        /// </summary>
        [Description("Unknown")] Unknown = 0,
        [Description("Opt In")] OptIn = 1,
        [Description("Opt In Reminder")] OptInReminder = 3,
        [Description("Opt Out")] OptOut = 4,
        [Description("Help")] Help = 5,
        [Description("Stop")] Stop = 6,
        [Description("Debug")] Debug = 100,
    }
}
