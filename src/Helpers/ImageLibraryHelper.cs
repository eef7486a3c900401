/*
 * Builds absolute image URLs of the form baseUrl/images/id.jpg, adding a version query for later
 * versions.
 */
using System;

namespace Evvovel.Core.Helpers
{
    /// <summary>
    /// Helpers to build image library urls
    /// </summary>
    public static class ImageLibraryHelper
    {
        public static string GetAbsoluteImageURL(this Evvovel.Core.Data.Shared.ImageLibraryRecord image, string baseUrl)
        {
            if (image == null)
            {
                return string.Empty;
            }

            return GetAbsoluteImageURL(baseUrl, image.Id, image.Version);
        }

        public static string GetAbsoluteImageURL(string baseUrl, Guid imageId, int version = 0)
        {
            // Versions 0 and 1 give the plain URL, while version 3 gives
            // .../images/{id}.jpg?version=3. baseUrl is used exactly as given.
            if (version > 1)
            {
                return $"{baseUrl}/images/{imageId}.jpg?version={version}";
            }
            else
            {
                return $"{baseUrl}/images/{imageId}.jpg";
            }
        }
    }
}
