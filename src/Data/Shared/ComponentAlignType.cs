/*
 * Byte-backed horizontal alignment for a component: Left, Center or Right, with Unknown as zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum ComponentAlignType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Left")]
        Left,
        [Description("Center")]
        Center,
        [Description("Right")]
        Right
    }

}
