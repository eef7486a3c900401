using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Types of events that are used in <see cref="Evvovel.Data.Reporting.ReportingDataBrowserInformation.cs"/>
    /// </summary>
    public enum ReportingDataReportingDataBrowserInformationParentTypes : byte
    {
        /// <summary>
        /// Stored as a byte and names which parent event the browser data belongs to.
        /// </summary>
        [Description("Unknown")]                    Unknown = 0,
        [Description("Video Watched")]              ReportingDataVideoWatched = 1,
        [Description("Landing Page Event")]         LandingPageEvent = 2
    }
}
