/*
 * Byte-backed countries numbered implicitly, United_States as 1 through Canada as 7, so inserting
 * a member mid-list shifts every later number.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum CountryCode : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("United States")]
        United_States,
        [Description("Germany")]
        Germany,
        [Description("Spain")]
        Spain,
        [Description("Portugal")]
        Portugal,
        [Description("Brazil")]
        Brazil,
        [Description("Japan")]
        Japan,
        [Description("Canada")]
        Canada
    }


}
