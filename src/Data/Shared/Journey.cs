/*
 * Defines the journey data contract: a journey group reference, image references, a list of
 * episode entries, cadence and milestone timing, localization text and campaign variables. Several
 * complex members are paired with private string members named through EFBackingMember. Through
 * IExtensibleDataObject the class keeps contract data it does not declare, so deserializing and
 * serializing again carries those fields along. Instances are checked by JourneyValidator.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(JourneyValidator))]
    [KnownType(typeof(List<Guid>))]
    [KnownType(typeof(List<JourneyEpisode>))]
    public class Journey : JourneyBase, IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        /// <summary>
        /// Holds contract members this class does not declare, so they survive a
        /// deserialize-then-serialize round trip.
        /// </summary>
        public virtual ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }
        [DataMember]
        [EvvovelIdReference(typeof(JourneyGroupEF))]
        public Guid JourneyGroupId { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(ImageLibraryRecord), true)]
        public Guid DisplayCampaignThumbnail { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(ImageLibraryRecord), true)]
        public Guid OpenGraphImageId { get; set; }
        /// <summary>
        /// Private string named by the EFBackingMember attribute on JourneyGroupFormValues.
        /// </summary>
        private string _storedJourneyGroupFormValues { get; set; }
        [DataMember]
        [EFBackingMember(nameof(_storedJourneyGroupFormValues))]
        public JourneyFormValues JourneyGroupFormValues { get; set; }
        [DataMember]
        public CadenceType CadenceType { get; set; }
        /// <summary>
        /// JourneyValidator requires this to be above zero when CadenceType is Cadence.
        /// </summary>
        [DataMember]
        public TimeSpan EpisodeCadenceTimeSpan { get; set; }
        [DataMember]
        public JourneyTimerHardness Hardness { get; set; }
        [DataMember]
        public DateTime MilestoneDateTime { get; set; }
        /// <summary>
        /// Private string named by the EFBackingMember attribute on Episodes.
        /// </summary>
        private string _storedEpisodes { get; set; }
        [DataMember]
        [EFBackingMember(nameof(_storedEpisodes))]
        public List<JourneyEpisode> Episodes { get; set; }
        [DataMember]
        public string MilestoneDisplayName { get; set; }
        [DataMember]
        public bool ShowMilestoneInPushPortal { get; set; }
        private string _storedLocalizationData { get; set; }
        [DataMember]
        [EFBackingMember(nameof(_storedLocalizationData))]
        public List<JourneyLocalization> LocalizationData { get; set; } 
        private string _storedVariables { get; set; }
        [DataMember]
        [EFBackingMember(nameof(_storedVariables))]
        public List<ICampaignVariable> Variables { get; set; }
        /// <summary>
        /// Each new journey gets a fresh Id and empty Variables and Episodes lists, while
        /// LocalizationData and JourneyGroupFormValues stay null. The empty Episodes list still
        /// fails JourneyValidator until episodes are added.
        /// </summary>
        public Journey() : base()
        {
            Id = Guid.NewGuid();
            Variables = new List<ICampaignVariable>();
            Episodes = new List<JourneyEpisode>();
            EpisodeCadenceTimeSpan = TimeSpan.Zero;
        }
    }
}
