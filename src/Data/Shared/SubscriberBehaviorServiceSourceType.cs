using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// What the source was that sent a user a message
    /// </summary>
    public enum SubscriberBehaviorServiceSourceType : byte
    {
        /// <summary>
        /// The member name reads "Unkown"; references must use that spelling.
        /// </summary>
        [Description("Unknown")]                Unkown = 0,
        [Description("Journey")]                Campaign = 1,
        /// <summary>
        /// Value 2 stays reserved so stored bytes keep their meaning.
        /// </summary>
        [Obsolete("Repcast is no longer supported")]
        [Description("Repcast")]                Repcast = 2,
        [Description("Messaging Number")]       LongShortCode = 3
    }
}
