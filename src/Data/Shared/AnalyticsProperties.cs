using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Analytics settings kept with a business entity; the defaults are 0 square feet and data
/// collection off.
/// </summary>
[DataContract]
[EvvovelEFDataType]
public class AnalyticsProperties
{
    [DataMember]
    public int SquareFeet { get; set; }

    [DataMember]
    public bool IsDataCollectionEnabled { get; set; } //used for smart tags to set if data collection is enabled.

    public AnalyticsProperties()
    {
        SquareFeet = 0;
        IsDataCollectionEnabled = false;
    }
}
