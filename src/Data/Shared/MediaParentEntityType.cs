/*
 * Byte-backed kinds of parent a media item can have. Members are not declared in numeric order,
 * and several are marked Obsolete, yet VideoLibraryRecordCustomValidation still checks
 * EpisodeGroup and Repcast.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum MediaParentEntityType : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Business Entity")]
        BusinessEntity = 1,
        [Description("Journey")]
        Journey = 2,

        [System.Obsolete("No longer to be used, used Journey instead")]
        MasterCampaign = 5,
        [System.Obsolete("No longer to be used, used ChildJourney instead")]
        ChildCampaign = 6,
        [System.Obsolete("Episode groups should not have a media library item associated with it")]
        EpisodeGroup = 7,
        /// <summary>
        /// ChildJourney is 3 despite following 5 to 7 in the list; Episode is 8.
        /// </summary>
        [Description("Child Journey")]
        ChildJourney = 3,
        [System.Obsolete("Repcast is not longer a valid parent type")]
        Repcast = 4,
        [Description("Episode")]
        Episode = 8,

    }
}
