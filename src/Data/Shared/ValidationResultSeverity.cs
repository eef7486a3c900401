/*
 * Severity levels, int-backed, numbered in steps of ten from None at 10 to Informational at 40,
 * with Unknown at zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum ValidationResultSeverity
    {
        [Description("Unknown")] Unknown = 0,
        [Description("None")] None = 10,
        [Description("Error")] Error = 20,
        [Description("Warning")] Warning = 30,
        [Description("Informational")] Informational = 40,
    }
}
