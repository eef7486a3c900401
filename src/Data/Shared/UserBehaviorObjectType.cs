using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The source that sent the user a message
    /// 
    /// Used in <see cref="Evvovel.Data.Reporting.UserBehavior.cs"/>
    /// </summary>
    public enum UserBehaviorObjectType : byte
    {
        /// <summary>
        /// Stored as a byte; 0 marks an unknown source.
        /// </summary>
        [Description("Unknown")]                                Unknown         = 0,
        [Description("Child Journey")]                          ChildJourney    = 1,
        [Description("Business Entity")]                        BusinessEntity  = 2,
        [Description("Trace")]                                  TraceId         = 3
    }
}
