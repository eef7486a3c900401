/*
 * Defines the serializable record of a child journey: references to its business entity, parent
 * journey and messaging number, display text, keyword, localization, video overrides, campaign
 * variables and landing page settings, each exposed as a data-contract member. List properties
 * marked with EFBackingMember are paired with the private string property named in the attribute.
 * The constructor gives each new instance a fresh Id, the first available landing page domain, and
 * empty variable and domain lists. ChildJourneyArchive extends the same shape with a deletion
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Data.Shared.Extensions;
using System.Runtime.Serialization;
using Evvovel.Core.Globals;
namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(ChildJourneyValidator))]
    public class ChildJourney : TablePrerequisite, ITitled, IDescribed, IExtensibleDataObject
    {
        /// <summary>
        /// Holds data-contract members this type does not declare, so DataContractSerializer can
        /// carry them through a read and write cycle.
        /// </summary>
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember]
        [EvvovelIdReference(typeof(BusinessEntity), false)]
        public Guid BusinessEntityId { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(Journey), false)]
        public Guid JourneyId { get; set; }
        [DataMember]
        [ObsoleteAttribute("No longer matters what journey group ID it is")]
        [EvvovelIdReference(typeof(JourneyGroupEF), false)]
        public Guid JourneyGroupId { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(MessagingNumberRecord), false)]
        public Guid MessagingNumberId { get; set; }

        /// <summary>
        /// The reference attribute names MessagingNumberId and MessagingNumberRecord.MessageGroups,
        /// tying this group ID to the messaging number chosen above.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(MessagingNumberMessageGroup), typeof(MessagingNumberRecord), nameof(MessagingNumberId), nameof(MessagingNumberRecord.MessageGroups))]
        public Guid MessagingNumberGroupId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Keyword { get; set; }

        private string _storedLocalizationData { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedLocalizationData))]
        public List<JourneyLocalization> LocalizationData { get; set; }

        private string _storedCustomVideos { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedCustomVideos))]
        public List<VideoOverride> CustomVideos { get; set; }

        private string _storedCampaignVariables { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedCampaignVariables))]
        public List<ICampaignVariable> CampaignVariables { get; set; }

        private string _storedUsedLandingPageDomains { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedUsedLandingPageDomains))]
        public List<string> UsedLandingPageDomains { get; set; }

        [DataMember]
        [EvvovelIdReference(typeof(ImageLibraryRecord), allowDefaultId: true)]
        public Guid DisplayCampaignThumbnail { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(ImageLibraryRecord), allowDefaultId: true)]
        public Guid OpenGraphImageId { get; set; }
        [DataMember]
        public string LandingPageDomain { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Built anew on each read from Keyword and MessagingNumberId and not serialized, so
        /// changing either property changes the next value returned.
        /// </summary>
        [NotDataMember]
        public ShortcodeKeywordIndexItem MessagingNumberKeywordValue { get => new ShortcodeKeywordIndexItem(Keyword, MessagingNumberId); }

        private string _storedAvailableLanguages { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedAvailableLanguages))]
        public List<LocalizationLanguageCode> AvailableLanguages { get; set; } = new List<LocalizationLanguageCode>();

        [DataMember]
        public LocalizationLanguageCode DefaultLanguage { get; set; }

        [DataMember]
        public string RecipientSignupFormId { get; set; }

        public ChildJourney() { 
            // FirstOrDefault yields null when AvailableDomains.Domains is empty, leaving the
            // domain unset.
            LandingPageDomain = AvailableDomains.Domains.FirstOrDefault();
            Id = Guid.NewGuid();
            // Only these two lists and AvailableLanguages start empty; LocalizationData and
            // CustomVideos stay null until assigned.
            CampaignVariables = new List<ICampaignVariable>();
            UsedLandingPageDomains = new List<string>();
        }

    }

    [DataContract]
    public class ChildJourneyArchive : ChildJourney, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
