using FluentValidation;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// an episode template base object
    /// </summary>
    [DataContract]
    public class EpisodeTemplateBase: KnownTypesBaseForEpisodeTemplates, INamed, IDescribed, IExtensibleDataObject
    {
        /// <summary>
        /// Backing store for IExtensibleDataObject, so that members this contract does not know
        /// survive a round trip through DataContract serialization.
        /// </summary>
        ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        /// <summary>
        /// Name of the episode template (unique to Group)
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Description of the episode template (unique to Group)
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        #region Order

        /// <summary>
        /// Order for display purposes in UI (Episode Groups)
        /// </summary>
        [DataMember]
        public byte Order { get; set; }

        #endregion // Order

        #region JourneyEpisodeGroupId

        /// <summary>
        /// string holding id of JourneyEpisodeGroup Episode Template belongs to 
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(JourneyEpisodeGroupEF), false)]
        public System.Guid JourneyEpisodeGroupId
        {
            // EvvovelIdReference is marked false here, while LockedBy on the groups is marked true.
            get; set;
        }

        #endregion // JourneyEpisodeGroupId
    }
}
