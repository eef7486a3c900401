/*
 * Byte-backed cadence kinds; MilestonePlusMinus is labeled just "Milestone", and the zero member
 * is lowercase unknown.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum CadenceType : byte
    {
        [Description("Unknown")]
        unknown = 0,
        [Description("Cadence")]
        Cadence = 1,
        [Description("Milestone")]
        MilestonePlusMinus = 2,
    }
}
