/*
 * Heading levels for a component as byte values; implicit numbering makes H1 equal 1 through H6
 * equal 6, with Unknown at zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum ComponentHeadingType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("H1")]
        H1,
        [Description("H2")]
        H2,
        [Description("H3")]
        H3,
        [Description("H4")]
        H4,
        [Description("H5")]
        H5,
        [Description("H6")]
        H6,
    }

}
