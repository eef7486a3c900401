/*
 * Lists Auth0 connection kinds as byte values; Unknown is zero and each other kind carries a
 * readable Description label.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum Auth0ConnectionType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Email and Password")]
        Auth0,
        [Description("Password-less SMS")]
        SMS,
        [Description("Password-less Email")]
        Email,
    }
}
