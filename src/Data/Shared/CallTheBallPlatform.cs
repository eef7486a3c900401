/*
 * Byte-backed values for which platform has the ball, each with a Description label; Unknown is
 * zero.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum CallTheBallPlatform : byte
    {

        [Description("Unknown")]
        Unknown = 0,
        [Description("Mobit")]
        V1HasTheBall,
        [Description("Service Fabric")]
        V2HasTheBall,

    }
}
