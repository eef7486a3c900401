/*
 * Byte-backed enum of build environments with display text.
 */
using System;
using System.ComponentModel;

namespace Evvovel.Core.Globals
{
    public enum BuildMode : byte
    {
        [Description("Local")]              Local = 0,
        [Description("Development")]        Development = 1,
        [Description("Production")]         Production = 2,
        /// <summary>
        /// CurrentEnvironment has no explicit value, so it takes 3, one past Production.
        /// </summary>
        [Description("Current Environment")]CurrentEnvironment,
    }
}
