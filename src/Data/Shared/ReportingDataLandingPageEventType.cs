using System.ComponentModel;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The different types of events we care about for the report event that was triggered from the landing page
    /// If we want to add more event types, add them here
    /// 
    /// This is used in the ReportingDataLandingPageEvent.cs class
    /// </summary>
    public enum ReportingDataLandingPageEventType : byte
    {
        /// <summary>
        /// 11 and 12 leave room below; the video statuses use 14 to 18, so these numbers must not
        /// overlap them.
        /// </summary>
        [Description("Unknown")]    Unknown = 0,
        [Description("Page Viewed")]PageViewed = 11,
        [Description("Click Event")] ClickEvent = 12

        //*important*//
        //if you add/remove something from here, you need to add it to the ReportingDataRawTypeHelper in the system, and the UserBehavior date helper in the system
    }
}
