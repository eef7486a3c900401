/*
 * Runs the episode-to-group language cross-check from the group's side. All video episode
 * templates are loaded, and only those whose JourneyEpisodeGroupId equals this group's Id are
 * kept. Each kept episode's localization data is compared with the group's languages: extra
 * episode languages warn and missing ones fail. Exceptions become warnings, and a run with no
 * messages returns one valid Custom result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared.Validators;

public static class JourneyEpisodeGroupCustomValidation
{
    public static async Task<List<IModelValidationResult<JourneyEpisodeGroupEF>>> ValidateModel(JourneyEpisodeGroupEF model)
    {
        List<IModelValidationResult<JourneyEpisodeGroupEF>> results = new();
        if (model == null) return results;

        try
        {
            var episodeReader = ValidationRunner.GetDataReader<JourneyEpisodeTemplate_Video>();
            ValidationRunnerHelper.CheckReader<JourneyEpisodeGroupEF, JourneyEpisodeTemplate_Video>(model, episodeReader, results);
            // Every episode is fetched and filtered in memory, so the cost grows with the total
            // number of episodes, not with the size of this group.
            var episodesForGroup = (await episodeReader.GetAllAsync()).Where(m => m.JourneyEpisodeGroupId == model.Id);
            foreach (var episode in episodesForGroup)
            {
                foreach (var localizationData in episode.LocalizationData ?? new List<JourneyEpisodeTemplate_Video_Localization>())
                {
                    // A group with a null language list counts as supporting none, so each episode
                    // language produces a warning.
                    if (!(model.LocalizationLanguages?.Any(m => m == localizationData.Language) ?? false))
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Localization {localizationData.Language} is defined on the episode but the episode group does not support it");
                }
                // A null language list on the group makes this loop empty, so no failures can come
                // from it.
                foreach (var localization in model.LocalizationLanguages ?? new List<LocalizationLanguageCode>())
                {
                    // Messages name the episode's Name and Id, so a group with several incomplete
                    // episodes reports each one separately.
                    if (!(episode.LocalizationData?.Any(m => m.Language == localization) ?? false))
                        ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Localization {localization} has not been defined for episode {episode.Name} id: {episode.Id}");
                }
            }
        }
        catch (Exception e)
        {
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }

        if (!results.Any())
        {
            var result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }

        return results;
    }
}
