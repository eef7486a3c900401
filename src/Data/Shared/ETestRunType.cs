/*
 * Byte-backed test run kinds; Automatic is zero and so is the default.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum ETestRunType : byte
    {
        [Description("Automatic")]
        Automatic = 0,
        [Description("Manual")]
        Manual = 1
    }
}
