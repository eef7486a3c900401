/*
 * Video episode template that can also return localization data typed to the video-specific
 * localization contract for a language.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface IVideoLocalizedEpisodeTemplate : IVideoEpisodeTemplate, IEpisodeTemplate, INamed, IDescribed, ILocalizedEpisodeTemplate
    {
        IVideoEpisodeTemplateLocalization GetVideoLocalizationData(LocalizationLanguageCode language);
    }
}
