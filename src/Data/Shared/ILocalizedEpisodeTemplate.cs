/*
 * Returns an episode template's localization data for a given language.
 */
namespace Evvovel.Core.Data.Shared
{
    public interface ILocalizedEpisodeTemplate
    {
        IEpisodeTemplateLocalization GetLocalizationData(LocalizationLanguageCode language);
    }
    
    
   
}
