using System;
using System.Xml.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Media library item contract. It declares Name itself even though it already inherits it from
    /// INamed.
    /// </summary>
    public interface IMediaLibraryItem : INamed
    {
        /// <summary>
        /// This is to identify the source/owner of the media library item
        /// Example: the platform itself, account id
        /// </summary>
        MediaCategory Category { get; set; }

        string Name { get; set; }


        /// <summary>
        /// The business entity id of the parent
        /// </summary>
        Guid ParentBusinessEntityId { get; set; }

        /// <summary>
        /// The URL depends on the requested language.
        /// </summary>
        string GetUrl(LocalizationLanguageCode localization);


        MediaLibraryMediaType MediaType { get; set; }


        #region New English fields
        /// <summary>
        /// Free-text classification fields, kept as strings rather than enums.
        /// </summary>
        string Vertical { get; set; }
        string Procedure { get; set; }
        string Library { get; set; }
        [System.Runtime.Serialization.DataMember]
        string Manufacturer { get; set; }
        [System.Runtime.Serialization.DataMember]
        string Type { get; set; }
        #endregion
    }
}
