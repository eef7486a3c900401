/*
 * Byte-backed integration log levels; Info is zero and the default, and Error is 3 with no member
 * at 2.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationLogType : byte
    {
        [Description("Default Value - Info")]
        Info = 0,
        [Description("Warning")]
        Warning = 1,
        [Description("Error")]
        Error = 3,
    }
}
