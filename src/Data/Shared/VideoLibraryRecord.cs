/*
 * Describes a library video that belongs to a parent entity, with descriptive metadata, per-size
 * URLs and per-language closed captions. The sizes and captions lists are each paired with a
 * private string member that EFBackingMember names. The record builds relative caption and
 * thumbnail paths from its Id. AddOrUpdateSize replaces the URL of an existing size entry or
 * appends a new one. An archive subtype adds a deletion flag, and the attached validator declares
 * no rules.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [EvvovelEFDataType, DataContract]
    public class VideoLibrarySize
    {
        [DataMember]
        public VideoSize Size { get; set; }

        [DataMember]
        public string Url { get; set; }
    }

    /// <summary>
    /// Carries the caption language and keeps serialized members it does not recognise in
    /// ExtensionData.
    /// </summary>
    public class VideoClosedCaption : IExtensibleDataObject
    {
        [DataMember]
        public LocalizationLanguageCode Localization { get; set; }

        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData { get => theData; set => theData = value; }
    }

    public class VideoLibraryArchive : VideoLibraryRecord, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    [ValidatorAttribute(typeof(VideoLibraryRecordValidator))]    
    public class VideoLibraryRecord : TablePrerequisite, ITitled, IDescribed
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string InternalId { get; set; }

        [DataMember]
        public TimeSpan Video_VideoDuration { get; set; }

        [DataMember]
        public LocalizationLanguageCode LocalizationCode { get; set; }

        [DataMember]
        public MediaParentEntityType ParentEntityType { get; set; }

        [DataMember]
        public Guid ParentEntityId { get; set; }
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Video_Audience { get; set; }
        [DataMember]
        public string Video_EMProject { get; set; }
        [DataMember]
        public string Video_Client { get; set; }
        [DataMember]
        public string Video_Vertical { get; set; }
        [DataMember]
        public string Video_Procedure { get; set; }
        [DataMember]
        public string Video_Library { get; set; }
        [DataMember]
        public string Video_Manufacturer { get; set; }
        [DataMember]
        public int Video_Number { get; set; }
        [DataMember]
        public int Video_TotalInSequence { get; set; }


        private string _storedSizes { get; set; }
        [EFBackingMember(nameof(_storedSizes))]
        [DataMember]
        public List<VideoLibrarySize> Sizes { get; set; }

        private string _storedVideoClosedCaptions { get; set; }
        [EFBackingMember(nameof(_storedVideoClosedCaptions))]
        [DataMember]
        public List<VideoClosedCaption> VideoClosedCaptions { get; set; }

        /// <summary>
        /// Both lists start empty, so AddOrUpdateSize can iterate and append on a new instance
        /// without null checks.
        /// </summary>
        public VideoLibraryRecord()
        {
            Sizes = new List<VideoLibrarySize>() { };
            VideoClosedCaptions = new List<VideoClosedCaption>();
        }

        /// <summary>
        /// Uses the enum member name, so the default argument gives "{Id}/English.vtt". Unlike
        /// ImageLibraryRecord.GetURLWithoutBase, the result has no leading slash.
        /// </summary>
        public string GetVttURLWithoutRoot(LocalizationLanguageCode localization = LocalizationLanguageCode.English)
        {
            return $"{Id}/{localization.ToString()}.vtt";
        }

        public string GetThumbnailURLWithoutRoot()
        {
            return $"{Id}/thumbnail.jpg";
        }

        /// <summary>
        /// Scans Sizes in order: the first entry with the same VideoSize gets its Url replaced and
        /// the method returns. If no entry matches, a new entry is appended. Calling it twice with
        /// the same size leaves one entry holding the second filename.
        /// </summary>
        public void AddOrUpdateSize(VideoSize size, string filename)
        {
            foreach (var entry in Sizes)
            {
                if (size == entry.Size)
                {
                    entry.Url = filename;
                    return;
                }
            }

            Sizes.Add(new VideoLibrarySize() { Size = size, Url = filename });
        }
    }

    /// <summary>
    /// No rules are declared, so any VideoLibraryRecord passes this validator.
    /// </summary>
    public class VideoLibraryRecordValidator : AbstractValidator<VideoLibraryRecord>
    {
        public VideoLibraryRecordValidator()
        {
        }
    }
}
