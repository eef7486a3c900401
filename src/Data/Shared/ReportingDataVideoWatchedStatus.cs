using System.ComponentModel;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The different types of events we care about for the report event that is triggered from the video status events
    /// If we want to add more event types, add them here
    /// 
    /// This is used in the ReportingDataVideoWatched.cs class
    /// </summary>
    public enum ReportingDataVideoWatchedStatus : byte
    {
        /// <summary>
        /// The values 14 to 18 sit after the landing-page event values 11 and 12, so new statuses
        /// must not reuse a taken number.
        /// </summary>
        [Description("Unknown")]    Unknown = 0,
        [Description("Started")]    Started = 14,
        [Description("Paused")]     Paused = 15,
        [Description("Unpaused")]   UnPaused = 16,
        [Description("Updated")]    Updated = 17,
        [Description("Completed")]  Completed = 18

        //*important*//
        //if you add/remove something from here, you need to add it to the ReportingDataRawTypeHelper in the system, and the UserBehavior date helper in the system
    }
}
