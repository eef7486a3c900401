/*
 * Byte-backed opt-in states; Subscribed and Unsubscribed carry the labels "Opted In" and "Opted
 * Out", with Unknown at zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum EnumOptInStatus : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Not Yet Opted In")]
        NotYetOptedIn = 1,
        [Description("Opted In")]
        Subscribed = 2,
        [Description("Opted Out")]
        Unsubscribed = 3
    }
}
