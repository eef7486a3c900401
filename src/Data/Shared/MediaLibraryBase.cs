/*
 * Abstract base for media library records, holding the media type, the parent entity and its type,
 * the localization language and the file size. The size is a long, so values above int's
 * 2,147,483,647 limit fit.
 */
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public abstract class MediaLibraryBase : TablePrerequisite
    {
        [DataMember]
        public MediaLibraryMediaType MediaType { get; set; }

        [DataMember]
        public Guid ParentEntityId { get; set; }

        [DataMember]
        public MediaParentEntityType ParentEntityType { get; set; }

        [DataMember]
        public LocalizationLanguageCode Localization { get; set; }

        [DataMember]
        public long FileSize { get; set; }
    }
}
