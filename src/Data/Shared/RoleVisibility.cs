/*
 * Byte-backed enum of visibility levels with display text; Engineering is zero, so an unset value
 * reads as Engineering.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum RoleVisibility : byte
    {
        [Description("Engineering")]
        Engineering = 0,

        [Description("Internal")]
        Internal = 1,

        [Description("Public")]
        Public = 2
    }
}
