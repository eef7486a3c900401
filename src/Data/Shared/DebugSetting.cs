/*
 * Byte-backed debug levels; None is zero but its Description label reads "Unknown".
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum DebugSetting : byte
    {
        [Description("Unknown")]
        None = 0,
        [Description("Error")]
        Error,
        [Description("Debug")]
        Debug,
        [Description("Verbose")]
        Verbose,
    }
}
