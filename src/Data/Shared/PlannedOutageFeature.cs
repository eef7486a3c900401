namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Features that can be set to respect a planned outage.
    /// See also <see cref="PlannedOutageType"/>.
    /// </summary>
    public enum PlannedOutageFeature : byte
    {
        /// <summary>
        /// Values 6 to 19 are unused; the dashboard sub-features start at 20.
        /// </summary>
        Unknown = 0,
        KangarooKrates = 1,
        CATSAAQS = 2,
        QuackPack = 3,
        TELVIRIX = 4,
        EvvovelDashboard = 5,
        EvvovelDashboard_Engagement = 20,
        EvvovelDashboard_Reports = 21
    }
}
