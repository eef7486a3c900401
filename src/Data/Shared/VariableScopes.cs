/*
 * Byte-backed enum of the levels a variable belongs to, with display text; MasterCampaign shows as
 * Journey and ChildCampaign as Child Journey.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum VariableScopes : byte
    {
        /// <summary>
        /// The zero member is spelled Unkown.
        /// </summary>
        [Description("Unknown")]                        Unkown          = 0,
        [Description("Subscriber")]                     SubscriberVariable = 1,
        [Description("Journey")]                        MasterCampaign  = 2,
        [Description("Child Journey")]                  ChildCampaign    = 3,
        [Description("Entity")]                         BusinessEntity  = 4,
        [Description("Episode")]                        Episode         = 5
    }
}
