using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Type of message that was sent to the subscriber
    /// 
    /// Used in <see cref="Evvovel.Data.Reporting.ReportingSentTextMessage.cs"/>
    /// </summary>
    public enum ReportingSentTextMessageTypes : byte
    {
        /// <summary>
        /// Stored as a byte; 0 marks an unknown type.
        /// </summary>
        [Description("Unknown")]    Unknown = 0,
        [Description("Episode")]    Episode = 1
    }
}
