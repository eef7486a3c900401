/*
 * Checks a journey against its owning journey group and its video episodes and returns a list of
 * results. It resolves the group and episode readers. It warns when the journey's form values
 * match none of the journeys the group's form can produce, then compares each episode's languages
 * with the journey's in both directions. Any exception becomes a warning, and a list with no
 * results gets one valid result.
 */
using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared.Validators;

public static class JourneyCustomValidation
{
    public static async Task<List<IModelValidationResult<Journey>>> ValidateModel(Journey model)
    {
        List<IModelValidationResult<Journey>> results = new List<IModelValidationResult<Journey>>();
        if (model == null)
        {
            // A null model yields an empty list, with no valid placeholder.
            return results;
        }
        try
        {
            IDataReader<JourneyGroupEF> journeyGroupReader = ValidationRunner.GetDataReader<JourneyGroupEF>();
            IDataReader<JourneyEpisodeTemplate_Video> videoEpisodeReader = ValidationRunner.GetDataReader<JourneyEpisodeTemplate_Video>();
            // The result is discarded, so a rejected reader does not stop validation. && only
            // skips checking the video reader after the group reader is rejected, and each reader
            // is null-checked where it is used.
            _ = ValidationRunnerHelper.CheckReader(model, journeyGroupReader, results) && ValidationRunnerHelper.CheckReader(model, videoEpisodeReader, results);
            if (journeyGroupReader != null)
            {
                JourneyGroupEF journeyGroup = await journeyGroupReader.GetAsync(model.JourneyGroupId);
                if (journeyGroup == null)
                {
                    ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find the owning journey group with id {model.JourneyGroupId}");
                }
                else if (journeyGroup.FormDefinition != null && journeyGroup.FormDefinition.DropDowns != null && journeyGroup.FormDefinition.DropDowns.Any())
                {
                    // A null list from GetAllPossibleJourneys is treated the same as having no
                    // equivalent entry.
                    if (journeyGroup.FormDefinition.GetAllPossibleJourneys()?.FirstOrDefault(m => m.IsEquivalentTo(model.JourneyGroupFormValues)) == null)
                    {
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Form values do not match what the journey group says is supports");
                    }
                }
            }
            foreach (JourneyEpisode episodeLink in model.Episodes)
            {
                // Without a video reader every episode is skipped, so no episode or language
                // checks run.
                if (videoEpisodeReader == null)
                {
                    continue;
                }
                JourneyEpisodeTemplate_Video episode = await videoEpisodeReader.GetAsync(episodeLink.EpisodeId);
                if (episode == null)
                {
                    ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find the episode. EpisodeId: {episodeLink.EpisodeId}");
                    // A missing episode has no localization to compare, so it is reported and
                    // skipped.
                    continue;
                }
                // Languages are compared both ways. Extra ones on the episode are info results,
                // while ones the journey claims but the episode lacks are failures. Example: an
                // episode with en and fr and a journey with en and de give an info result for fr
                // and a failure for de.
                foreach (JourneyEpisodeTemplate_Video_Localization localizationData in episode.LocalizationData)
                {
                    if (!model.LocalizationData.Any(m => m.Language == localizationData.Language))
                    {
                        ValidationRunnerHelper.AddCustomInfoMessage(model, results, $"Localization {localizationData.Language} is defined on the episode {episode.Id} - {episode.Name} but the journey does not support it");
                    }
                }
                foreach (JourneyLocalization localizationData in model.LocalizationData)
                {
                    if (!episode.LocalizationData.Any(m => m.Language == localizationData.Language))
                    {
                        results.Add(ModelValidationResult.CreateFailure(model, ValidationResultType.Custom, $"Localization {localizationData.Language} has not been defined for episode {episode.Id} - {episode.Name} but the journey says it supports it"));
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any exception stops the remaining checks and is kept as a warning next to earlier
            // results.
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }
        // Only an empty list receives the single valid result, with severity None.
        if (!results.Any())
        {
            ModelValidationResult<Journey> result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }
        return results;
    }
}
