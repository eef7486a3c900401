using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Base for journey objects that carry a title and a description
    /// </summary>
    [DataContract]
    public abstract class JourneyBase : KnownTypesBaseForEpisodeTemplates, ITitled, IDescribed
    {
        /// <summary>
        /// Title
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Title is required.")]
        public string Title { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
