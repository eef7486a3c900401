using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// PushPortalCampaignListItem
    /// </summary>
    public class PushPortalCampaignListItem
    {
        /// <summary>
        /// The child campaign id for this List Item (metadata - not required)
        /// </summary>
        [EvvovelIdReference(typeof(ChildJourney), false)]
        public Guid ChildCampaignId { get; set; }

        /// <summary>
        /// The journey this child campaign belongs to
        /// </summary>
        [EvvovelIdReference(typeof(Journey), false)]
        public Guid JourneyId { get; set; }
        
        /// <summary>
        /// A thumbnail of the subscriber landing page
        /// </summary>
        public string Thumbnail { get; set; }

        /// <summary>
        /// The titles and descriptions of all possible localizations
        /// </summary>
        public List<PushPortalCampaignLocalization> LocalizationValues { get; set; }

        /// <summary>
        /// The default localization to use.
        /// </summary>
        public LocalizationLanguageCode DefaultLocalization { get; set; }
    }
}
