using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// These are based on MediaLibraryParentEntityType
    /// </summary>
    public enum LandingPageSimulationMode:int
    {
        /// <summary>
        /// Isolated and Testing have values of their own, so each mode is told apart when checked
        /// or stored.
        /// </summary>
        [Description("Unknown")]
        None = 0,
        [Description("Isolated")]
        Isolated = 10,
        /// Note: This is used for the auto test it can not be isolated. (Firstname is still hit)
        [Description("Testing")]
        Testing = 20,
    }
    /// <summary>
    /// Byte-backed. Repcast is obsolete, but keep its value 3 so stored data still reads.
    /// </summary>
    public enum LandingPageSource : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Journey")]
        MasterCampaign = 1,
        [Description("Child Journey")]
        ChildCampaign = 2,
        [Description("Repcast")]
        [System.Obsolete("Repcast is no longer supported")]
        Repcast = 3,
    }
}
