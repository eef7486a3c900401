/*
 * Byte-backed enum of template kinds, layout or component, each with display text; Unknown is
 * zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum TemplateType : byte
    {
        [Description("Unknown")]            Unknown         = 0,
        [Description("Layout")]             Layout          = 1,
        [Description("Component")]          Component       = 2
    }
}
