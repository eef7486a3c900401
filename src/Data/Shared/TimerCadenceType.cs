namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Defines the various cadence types for Timers that can be executed by Evvovel
    /// </summary>
    public enum TimerCadenceType : byte
    {
        /// <summary>
        /// Stored as a byte; 0 marks an unknown cadence.
        /// </summary>
        Unknown = 0,
        Daily = 1,
        Minutely = 2
    }
}
