/*
 * Per-language video episode copy, extending base localization with headings and text above and
 * below the video and a call-to-action title and subtitle.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface IVideoEpisodeTemplateLocalization : IEpisodeTemplateLocalization
    {
        string HeadingAboveVideo { get; set; }
        string TextAboveVideo { get; set; }
        string HeadingBelowVideo { get; set; }
        string TextBelowVideo { get; set; }
        string CallToActionTitle { get; set; }
        string CallToActionSubtitle { get; set; }
    }

}
