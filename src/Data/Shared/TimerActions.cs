/*
 * Byte-backed enum of actions a timer can run, each with a Description giving its display text.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The various action types for Timers that can be executed by Evvovel
    /// </summary>
    public enum TimerActions : byte
    {
        [Description("Unknown")]                                                    Unknown = 0,
        /// <summary>
        /// The member name test is lowercase, so code refers to it as TimerActions.test.
        /// </summary>
        [Description("Test")]                                                       test = 1,
        /// <summary>
        /// Value 2 is skipped, so numbering jumps from test at 1 to RawDataExtract at 3.
        /// </summary>
        [Description("Raw Data Extract")]                                           RawDataExtract = 3,
        [Description("Rollup Reports Video Watched Data")]                          RollupReportsVideoWatchedData = 4,
        [Description("Raw Data Extract by Reporting Group Tag")]                    RawDataExtractByTag = 5,
        [Description("Integration Timer")]                                          IntegrationTimer = 6
    }
}
