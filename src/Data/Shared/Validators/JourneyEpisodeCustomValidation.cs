/*
 * Checks a video episode template against its episode group and the video lookup, collecting
 * warnings and failures in one result list. The group is read through ValidationRunner's data
 * reader, and the languages are compared in both directions. If
 * ValidationRunner.LookupVideosByInternalId is set, the main video and each additional video must
 * have a record for every localization on the episode. An exception becomes a warning instead of
 * propagating. When nothing was recorded, a single valid Custom result is returned, so only a null
 * model yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared.Validators;

public static class JourneyEpisodeCustomValidation
{
    public static async Task<List<IModelValidationResult<JourneyEpisodeTemplate_Video>>> ValidateModel(JourneyEpisodeTemplate_Video model)
    {
        List<IModelValidationResult<JourneyEpisodeTemplate_Video>> results = new();
        // A null model gives an empty list rather than a valid result, so callers can tell
        // "nothing to check" apart from "checked and passed".
        if (model == null) return results;

        try
        {
            var episodeGroupReader = ValidationRunner.GetDataReader<JourneyEpisodeGroupEF>();
            ValidationRunnerHelper.CheckReader<JourneyEpisodeTemplate_Video, JourneyEpisodeGroupEF>(model, episodeGroupReader, results);
            // The language checks run only when a reader exists; the video checks below still run
            // without one.
            if (episodeGroupReader != null)
            {
                var episodeGroup = await episodeGroupReader.GetAsync(model.JourneyEpisodeGroupId);
                foreach (var localizationData in model.LocalizationData ?? new List<JourneyEpisodeTemplate_Video_Localization>())
                {
                    // This direction only warns. A group whose language list is null counts as
                    // supporting nothing, so every episode language warns, for example French and
                    // German on the episode give two warnings.
                    if (!(episodeGroup.LocalizationLanguages?.Any(m => m == localizationData.Language) ?? false))
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Localization {localizationData.Language} is defined on the episode but the episode group does not support it");
                }
                // A group with no language list requires no language here.
                foreach (var localization in episodeGroup.LocalizationLanguages ?? new List<LocalizationLanguageCode>())
                {
                    // The reverse direction is a failure. If the episode's LocalizationData is
                    // null, every group language fails.
                    if (!(model.LocalizationData?.Any(m => m.Language == localization) ?? false))
                        ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Localization {localization} has not been defined for episode {model.Name} id: {model.Id}");
                }
            }

            // A missing lookup delegate only warns, so validation can finish without video checks.
            if (ValidationRunner.LookupVideosByInternalId == null)
            {
                ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Unable to lookup the video for the episode. Please setup {nameof(ValidationRunner)}.{nameof(ValidationRunner.LookupVideosByInternalId)}");
            }
            else
            {
                //main video
                var videoSelection = model.VideoSelection;
                // The whole VideoSelection value is passed as a single internal id, and each
                // returned record carries one LocalizationCode.
                var episodeVideoRecords = await ValidationRunner.LookupVideosByInternalId(videoSelection);
                // An episode with no localization data needs no video per language.
                foreach (var localizationData in model.LocalizationData ?? new List<JourneyEpisodeTemplate_Video_Localization>())
                {
                    // A video matches a language if it has that exact code, or
                    // English. So an English-only video satisfies every language.
                    bool foundLocalization = episodeVideoRecords.Any(m => m.LocalizationCode == localizationData.Language ||
                                                                          m.LocalizationCode == LocalizationLanguageCode.English);
                    // For example, with episode languages French and German and records only for
                    // French, German fails. Adding one English record clears both.
                    if (!foundLocalization)
                        ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find video with internal id {videoSelection} for localization {localizationData.Language}");
                }

                //additional videos
                foreach (var id in model?.AdditionalVideoIds ?? new List<string>())
                {
                    // Each additional id is looked up on its own and checked against the same
                    // language rule, and its failure message names that id.
                    var additionalVideoRecords = await ValidationRunner.LookupVideosByInternalId(id);
                    foreach (var localizationData in model.LocalizationData ?? new List<JourneyEpisodeTemplate_Video_Localization>())
                    {
                        bool foundLocalization = additionalVideoRecords.Any(m => m.LocalizationCode == localizationData.Language ||
                                                                              m.LocalizationCode == LocalizationLanguageCode.English);
                        if (!foundLocalization)
                            ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find video for additional videos with internal id {id} for localization {localizationData.Language}");
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Messages added before the throw are kept, and because a warning is now present the
            // list will not be replaced by a valid result.
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }

        // The valid placeholder is added only when no warning or failure was recorded.
        if (!results.Any())
        {
            var result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }

        return results;
    }
}
