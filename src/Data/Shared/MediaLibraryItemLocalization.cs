/*
 * Per-language media item details: language, title and file size.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface MediaLibraryItemLocalization : ITitled
    {
        LocalizationLanguageCode Language { get; set; }
        string Title { get; set; }
        long FileSize { get; set; }
    }
}
