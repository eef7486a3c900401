/*
 * Campaign verticals as byte values with explicit numbers 0 to 4, so stored numbers stay fixed
 * even if members are reordered.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum CampaignVertical : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Aesthetics")]
        Aesthetics = 1,
        [Description("Dental")]
        Dental = 2,
        [Description("Health")]
        Health = 3,
        [Description("Ocular")]
        Ocular = 4,
    }
}
