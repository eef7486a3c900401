/*
 * Byte-backed image uses numbered from 1, so the default value 0 has no named member.
 */
namespace Evvovel.Core.Data.Shared
{
    public enum ImageLibraryType : byte
    {
        PortalTile = 1,
        VideoThumbnail = 2,
        LandingPageHeaderLogo = 3,
        MMSImage = 4,
        FacebookPreviewImage = 5,
    }
}
