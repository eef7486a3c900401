namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The types of planned outages an implementing service or feature can be in.
    /// See also <see cref="PlannedOutageFeature"/>.
    /// </summary>
    public enum PlannedOutageType : byte
    {
        /// <summary>
        /// Higher values lock out more: 1 only informs, 2 blocks saves, and 3 blocks everything.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// All features still work, just show the information that an outage is approaching.
        /// </summary>
        InformationOnly = 1,

        /// <summary>
        /// Show the information that an outage is coming. Service is partially locked out, trying to save data will 
        /// fail back with a service unavailable type of message.
        /// </summary>
        ReadOnlyMode = 2,

        /// <summary>
        /// The service will not be available, completely locked out for the time specified.
        /// </summary>
        CompleteLockOut = 3
    }
}
