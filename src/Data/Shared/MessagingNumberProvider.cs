/*
 * Byte-backed enum naming the provider behind a messaging number, each member carrying a
 * Description attribute with its display text.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Definition of different Message number provider types
    /// </summary>
    public enum MessagingNumberProvider : byte
    {
        [Description("Unknown")]
        Unknown = 0,

        [Description("Vibes")]
        Vibes = 1,

        [Description("Kaleyra")]
        Kaleyra = 2,

        [Description("Aspect")]
        Aspect = 3,

        [Description("Mitto")]
        Mitto = 4,

        [Description("Local Override")]
        LocalOverride = 5,

        /// <summary>
        /// Testing sits at 100, apart from the provider values 0 to 5.
        /// </summary>
        [Description("Testing")]
        Testing = 100
    }
}
