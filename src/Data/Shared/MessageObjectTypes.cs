using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Definition of different Message OBJECT types
    /// </summary>
    public enum MessageObjectTypes : byte
    {
        /// <summary>
        /// The description reads "Unknown" even though the member is Campaign, so anything
        /// displaying the description shows "Unknown".
        /// </summary>
        [Description("Unknown")] Campaign = 0,
        /// <summary>
        /// Value 1 stays reserved so stored bytes keep their meaning.
        /// </summary>
        [Obsolete("Repcast is no longer supported")]
        [Description("Repcast")]
        Repcast = 1,
        [Description("Other")] Other = 3
    }
}
