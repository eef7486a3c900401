using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Definition of different Opt In Types
    /// </summary>
    public enum OptInType : byte
    {
        /// <summary>
        /// DoubleOptIn is 0, so an unset byte reads as double opt-in, not as none.
        /// </summary>
        [Description("Double Opt In")]
        DoubleOptIn = 0,
        [Description("Single Opt In")]
        SingleOptIn = 1,
        [Description("None")]
        NoOptIn = 2
    }
}
