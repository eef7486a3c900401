/*
 * Builds absolute URLs for video files, thumbnails and caption tracks under "{baseUrl}/videos/".
 * The record-based methods return an empty string for a null record. They append "?version=N" only
 * when Version is above 1; for example, version 3 gives ".../videos/{path}?version=3", while
 * version 0 or 1 adds no query. The Guid-based overloads wrap the id and version in a new
 * VideoLibraryRecord and delegate, so both forms give the same URL.
 */
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Helpers;

public static class VideoLibraryHelper
{
    /// <summary>
    /// The parts are joined as given, with no trimming, so a baseUrl ending in "/" produces a
    /// double slash.
    /// </summary>
    public static string GetAbsoluteVideoSizeURL(string baseUrl, Guid videoId, string fileName)
    {
        return $"{baseUrl}/videos/{videoId}/{fileName}";
    }

    public static string GetAbsoluteVideoThumbnailURL(this VideoLibraryRecord videoRecord, string baseUrl)
    {
        if (videoRecord is null)
        {
            return String.Empty;
        }

        var thumbnailURLWithoutRoot = videoRecord.GetThumbnailURLWithoutRoot();

        if (videoRecord.Version > 1)
        {
            return $"{baseUrl}/videos/{thumbnailURLWithoutRoot}?version={videoRecord.Version}";
        }

        return baseUrl + "/videos/" + thumbnailURLWithoutRoot;
    }

    /// <summary>
    /// The default version of 0 means no version query is appended.
    /// </summary>
    public static string GetAbsoluteVideoThumbnailURL(string baseUrl, Guid videoId, int version = 0)
    {
        return GetAbsoluteVideoThumbnailURL(new VideoLibraryRecord() { Id = videoId, Version = version }, baseUrl);
    }

    public static string GetAbsoluteVttURL(this VideoLibraryRecord videoRecord, string baseUrl, LocalizationLanguageCode localizationCode)
    {
        if (videoRecord is null)
        {
            return String.Empty;
        }

        var captionsURLWithoutRoot = videoRecord.GetVttURLWithoutRoot(localizationCode);

        if (videoRecord.Version > 1)
        {
            return $"{baseUrl}/videos/{captionsURLWithoutRoot}?version={videoRecord.Version}";
        }

        return baseUrl + "/videos/" + captionsURLWithoutRoot;
    }

    /// <summary>
    /// Unlike the thumbnail overload, version has no default here and must be passed.
    /// </summary>
    public static string GetAbsoluteVttURL(string baseUrl, Guid videoId, LocalizationLanguageCode localizationCode, int version)
    {
        return GetAbsoluteVttURL(new VideoLibraryRecord { Id = videoId, Version = version }, baseUrl, localizationCode);
    }
}
