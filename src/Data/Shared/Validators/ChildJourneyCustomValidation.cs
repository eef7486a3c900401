/*
 * Checks a child journey against the records it points to and returns a list of results, one per
 * issue found. It resolves four readers from ValidationRunner and loads the business entity,
 * messaging number and journey. It then gathers the journey's video episodes and checks each
 * custom video override against them. Only when every result so far is valid does it check, for
 * each language the child journey offers, that the messaging number, opt-in group, journey,
 * episodes and business entity hierarchy all cover it. Any exception becomes a warning, and a list
 * with no results gets one valid result.
 */
using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared.Validators;

public static class ChildJourneyCustomValidation
{
    public static async Task<List<IModelValidationResult<ChildJourney>>> ValidateModel(ChildJourney model)
    {
        List<IModelValidationResult<ChildJourney>> results = new List<IModelValidationResult<ChildJourney>>();
        if (model == null)
        {
            // A null model yields an empty list, without the valid placeholder that is added at
            // the end.
            return results;
        }
        try
        {
            IDataReader<BusinessEntity> businessEntityReader = ValidationRunner.GetDataReader<BusinessEntity>();
            IDataReader<Journey> journeyReader = ValidationRunner.GetDataReader<Journey>();
            IDataReader<JourneyEpisodeTemplate_Video> videoEpisodeReader = ValidationRunner.GetDataReader<JourneyEpisodeTemplate_Video>();
            IDataReader<MessagingNumberRecord> messagingNumberReader = ValidationRunner.GetDataReader<MessagingNumberRecord>();
            // The || chain stops at the first reader that CheckReader rejects, so later readers
            // are not checked, and any rejection skips every lookup below.
            bool exitEarly = !ValidationRunnerHelper.CheckReader(model, businessEntityReader, results) || !ValidationRunnerHelper.CheckReader(model, journeyReader, results) || !ValidationRunnerHelper.CheckReader(model, videoEpisodeReader, results) || !ValidationRunnerHelper.CheckReader(model, messagingNumberReader, results);
            if (!exitEarly)
            {
                BusinessEntity businessEntity = await businessEntityReader.GetAsync(model.BusinessEntityId);
                MessagingNumberRecord messagingNumberRecord = await messagingNumberReader.GetAsync(model.MessagingNumberId);
                Journey journey = await journeyReader.GetAsync(model.JourneyId);
                // A missing journey or messaging number is a failure, which also skips the language
                // coverage checks that read them; a missing business entity has no inherited data.
                if (messagingNumberRecord == null)
                {
                    ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find messaging number with id {model.MessagingNumberId}");
                }
                if (journey == null)
                {
                    ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find journey with id {model.JourneyId}");
                }
                // A null journey is replaced by an empty list, so this loop does nothing in that
                // case. A mismatch here is only an info result. Example: the journey defines en
                // and fr and the child offers en, so one info result names fr.
                foreach (JourneyLocalization localizationData in journey?.LocalizationData ?? new List<JourneyLocalization>())
                {
                    if (!model.AvailableLanguages.Any(m => m == localizationData.Language))
                    {
                        results.Add(ModelValidationResult.CreateInfo(model, ValidationResultType.Custom, $"Localization {localizationData.Language} is defined on the journey but the child journey does not support it"));
                    }
                }
                // Holds only the episodes that were found. Missing ones are reported as failures
                // and left out, so the override and language checks below see only these.
                List<JourneyEpisodeTemplate_Video> episodes = new List<JourneyEpisodeTemplate_Video>();
                foreach (JourneyEpisode episodeLink in journey?.Episodes ?? new List<JourneyEpisode>())
                {
                    JourneyEpisodeTemplate_Video episode = await videoEpisodeReader.GetAsync(episodeLink.EpisodeId);
                    if (episode == null)
                    {
                        ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Unable to find episode with id {episodeLink.EpisodeId}");
                    }
                    else
                    {
                        episodes.Add(episode);
                    }
                }
                if (model.CustomVideos?.Any() == true)
                {
                    // A missing lookup delegate is reported once for all overrides. The loop still
                    // checks each override's episode but skips the video lookup.
                    if (ValidationRunner.LookupVideosByInternalId == null)
                    {
                        ValidationRunnerHelper.AddCustomFailureMessage(model, results, "Unable to lookup the video override for the episode. Please setup ValidationRunner.LookupVideosByInternalId");
                    }
                    foreach (VideoOverride customOverride in model.CustomVideos)
                    {
                        // Compares the override's Episode with the Id of each loaded episode, so
                        // an override for an episode that failed to load is also reported here.
                        if (!episodes.Any(m => m.Id == customOverride.Episode))
                        {
                            ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Video Override for episode {customOverride} is defined, but that episode does not exist in the journey");
                        }
                        if (ValidationRunner.LookupVideosByInternalId == null)
                        {
                            continue;
                        }
                        IEnumerable<VideoLibraryRecord> videos = await ValidationRunner.LookupVideosByInternalId(customOverride.VideoId);
                        // An empty lookup result means the internal id matched no video.
                        if (!videos.Any())
                        {
                            ValidationRunnerHelper.AddCustomFailureMessage(model, results, "Unable to find video with internal id " + customOverride.VideoId + " for custom video override");
                        }
                    }
                }
                // Language coverage is checked only when no failure has been recorded so far; the
                // notes from the localization loop above do not stop it.
                if (results.All(m => m.IsValid))
                {
                    // Reaching here means both the journey and the messaging number were found,
                    // since a missing one adds a failure. All also returns true while results is
                    // still empty.
                    foreach (LocalizationLanguageCode localization in model.AvailableLanguages)
                    {
                        if (messagingNumberRecord.CoreMessages.Any(m => m.Language == localization) == false)
                        {
                            ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Messaging number with id: {messagingNumberRecord.Id}, name: {messagingNumberRecord.Name} does not have core messages localized for {localization} ");
                        }
                        // The opt-in group is looked up only when the messaging number requires
                        // opt-in, using the child journey's MessagingNumberGroupId.
                        if (messagingNumberRecord.OptInRequired)
                        {
                            MessagingNumberMessageGroup messagingGroup = messagingNumberRecord.GetGroup(model.MessagingNumberGroupId);
                            if (messagingGroup.Messages.Any(m => m.Language == localization) == false)
                            {
                                ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Messaging number with id: {messagingNumberRecord.Id}, name: {messagingNumberRecord.Name} opt-in group id: {messagingGroup.Id} name: {messagingGroup.Name} does not have opt-in localized for {localization} ");
                            }
                        }
                        // A journey without localization data defines no language, so each
                        // offered language fails here.
                        if (journey.LocalizationData?.Any(m => m.Language == localization) != true)
                        {
                            results.Add(ModelValidationResult.CreateFailure(model, ValidationResultType.Custom, $"Localization {localization} has not been defined for journey but is marked as available by the child journey"));
                        }
                        // Every loaded episode must carry localization data for each offered
                        // language, and a null LocalizationData counts as missing.
                        foreach (JourneyEpisodeTemplate_Video episode in episodes)
                        {
                            if (episode.LocalizationData?.Any(m => m.Language == localization) != true)
                            {
                                ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Episode in the journey with id: {episode.Id}, name: {episode.Name} is not localized for {localization}");
                            }
                        }
                        // Loaded again for each offered language, from the same business entity
                        // and reader.
                        EntityInheritableData inheritedData = await BusinessEntityHierarchyHelper.GetInheritedDataFromHierarchy(businessEntity, businessEntityReader);
                        // Fails only when the hierarchy has some localized customization but none
                        // for this language. Example: with customizations for en and fr and
                        // offered languages en and de, there is one failure, for de. With no
                        // customization at all there are none.
                        if (inheritedData?.LocalizedCustomization?.Any() == true && inheritedData?.LocalizedCustomization?.Any(m => m.Localization == localization) == false)
                        {
                            ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"Business Entity hierarchy has footer links, but none were fond for {localization}");
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any exception stops the remaining checks and is recorded as a warning, while results
            // added before it are kept.
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }
        // Info and warning results also count, so the valid placeholder is added only when no
        // result at all was recorded.
        if (!results.Any())
        {
            ModelValidationResult<ChildJourney> result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }
        return results;
    }
}
