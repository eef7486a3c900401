using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// PushPortalCampaignList
    /// </summary>
    public class PushPortalCampaignList
    {
        /// <summary>
        /// A list of campaigns
        /// </summary>
        public List<PushPortalCampaignListItem> List { get; set; }

        /// <summary>
        /// PushPortalCampaignList constructor
        /// </summary>
        public PushPortalCampaignList()
        {
            // The list starts empty so serializing an empty listing writes an empty list rather
            // than null.
            List = new List<PushPortalCampaignListItem>();
        }
    }
}
