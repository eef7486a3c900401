/*
 * Byte-backed enum of validation result sources grouped by tens: inline kinds at 10 and 11, then
 * external dependency, serialization and custom.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum ValidationResultType : byte
    {
        [Description("Unknown")] Unknown = 0,
        [Description("Inline Fluent")] Inline = 10,
        [Description("Custom Inline")] CustomInline = 11,
        [Description("External Dependency")] ExternalDependency = 20,
        [Description("Serialization")] Serialization = 30,
        [Description("Custom")] Custom = 40
    }
}
