using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The event that triggered the opt in event
    /// 
    /// Used in <see cref="Evvovel.Data.Reporting.ReportingDataOptInEvent.cs"/>
    /// </summary>
    public enum ReportingDataOptInEventTrigger : byte
    {
        /// <summary>
        /// Stored as a byte; 0 marks an unknown trigger.
        /// </summary>
        [Description("Unknown")]    Unknown = 0,
        [Description("Text In")]    TextIn = 1
    }
}
