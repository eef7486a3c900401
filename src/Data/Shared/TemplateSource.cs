/*
 * Byte-backed enum of where a template came from, with display text; MasterCampaign shows as
 * Journey and ChildCampaign as Child Journey.
 */
using System;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum TemplateSource : byte
    {
        [Description("Unknown")]        Unknown                 = 0,
        [Description("Journey")]        MasterCampaign          = 1,
        [Description("Child Journey")]  ChildCampaign           = 2,
        /// <summary>
        /// Repcast keeps value 3 though marked obsolete, so the numbering of the other members is
        /// unchanged.
        /// </summary>
        [Obsolete("Repcast is no longer supported")]
        [Description("Repcast")]        Repcast                 = 3,
        [Description("Push Connect")]   PushConnect             = 4,
        [Description("Import From URL")] ImportFromURL          = 5
    }
}
