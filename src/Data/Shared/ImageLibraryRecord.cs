/*
 * Describes a stored library image that belongs to a parent entity, with an archive subtype that
 * carries a deletion flag. The record builds its relative URL from its Id. It also maps its
 * ImageLibraryType to the pixel sizes an image of that type is expected to have, and types without
 * a mapping throw. The validator attached through ValidatorAttribute declares no rules.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    public class ImageLibraryArchive : ImageLibraryRecord, IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    [ValidatorAttribute(typeof(ImageLibraryRecordValidator))]
    [DataContract, EvvovelEFDataType]
    public class ImageLibraryRecord : TablePrerequisite, ITitled, IDescribed
    {
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public ImageLibraryType Type { get; set; }
        [DataMember]
        public MediaParentEntityType ParentEntityType { get; set; }

        [DataMember]
        public Guid ParentEntityId { get; set; }


        /// <summary>
        /// Builds a root-relative path from the Id alone: for Id X the result is "/X.jpg" in the
        /// Guid's default format. Adding the base address is left to the caller.
        /// </summary>
        public string GetURLWithoutBase()
        {
            return $"/{Id}.jpg";
        }


        /// <summary>
        /// returns a collection of possible sizes for this library, for the most part they should be within a few pixels to change aspect ratio
        /// </summary>
        /// <returns></returns>
        public List<Size> GetCorrectImageSizes()
        {
            // Every mapped type yields at least one size. MMSImage yields three sizes: square,
            // landscape and portrait. A caller that compared only against the first entry would
            // accept only the square form for that type.
            var ret = new List<Size>();
            switch (Type)
            {
                case ImageLibraryType.PortalTile:
                    ret.Add(new Size(560, 400)); //Portal Tile size - 7:5
                    break;                
                case ImageLibraryType.VideoThumbnail:
                    ret.Add(new Size(1920, 1080));
                    break;
                case ImageLibraryType.LandingPageHeaderLogo:
                    ret.Add(new Size(960, 300));
                    break;
                case ImageLibraryType.MMSImage:
                    ret.Add(new Size(720, 720));
                    ret.Add(new Size(1280, 720));
                    ret.Add(new Size(720, 1280));
                    break;
                case ImageLibraryType.FacebookPreviewImage:
                    ret.Add(new Size(1200, 630));
                    break;
                // Any ImageLibraryType without a case, including enum members added later, throws
                // InvalidDataException here instead of returning an empty list.
                default:
                    throw new InvalidDataException($"Size for image type {Type} not configured");
            }

            return ret;
        }
    }

    /// <summary>
    /// No rules are declared, so validating an ImageLibraryRecord always succeeds.
    /// </summary>
    public class ImageLibraryRecordValidator : AbstractValidator<ImageLibraryRecord>
    {
        public ImageLibraryRecordValidator()
        {
        }
    }
}
