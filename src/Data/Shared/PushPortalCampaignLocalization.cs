using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// PushPortalCampaignLocalization
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class PushPortalCampaignLocalization : ITitled, IDescribed
    {
        /// <summary>
        /// The Localization Code to use
        /// </summary>
        [DataMember]
        public LocalizationLanguageCode Localization { get; set; }
        
        /// <summary>
        /// The (localized) title of the journey. Useful for Viral Campaigns (Metadata - not required)
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// The (localized) description of the campaign. You can use this to populate "here's what you will get after taking the quiz" date, for example. (Metadata - not required)
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// PushPortalCampaignLocalization constructor
        /// </summary>
        public PushPortalCampaignLocalization()
        {
        }
    }
}
