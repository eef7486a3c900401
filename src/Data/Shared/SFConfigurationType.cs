/*
 * Byte-backed enum of configuration kinds, each with Description display text; Unknown is the zero
 * default.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum SFConfigurationType : byte
    {
        [Description("Unknown")]        Unknown         = 0,
        [Description("Service Fabric")] ServiceFabric   = 1,
        [Description("Feature Flag")]   FeatureFlag     = 2,
    }
}
