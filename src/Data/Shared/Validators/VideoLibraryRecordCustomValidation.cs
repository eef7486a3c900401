/*
 * Checks one VideoLibraryRecord and returns validation results. ValidateModel gets five data
 * readers from ValidationRunner and passes them through ValidationRunnerHelper.CheckReader, then
 * looks up the parent entity with the reader matching ParentEntityType via ValidateReference, and
 * finally scans every video episode template for one using the record's InternalId. An exception
 * anywhere in that sequence becomes a warning, and a list left empty gets one passing Custom
 * result.
 */
using Evvovel.Core.Data.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared.Validators
{
    public static class VideoLibraryRecordCustomValidation
    {



        /// <summary>
        /// A null model returns an empty list at once, before the step that adds a passing result,
        /// so callers get no verdict for null.
        /// </summary>
        public static async Task<List<IModelValidationResult<VideoLibraryRecord>>> ValidateModel(VideoLibraryRecord model)
        {

            List<IModelValidationResult<VideoLibraryRecord>> results = new List<IModelValidationResult<VideoLibraryRecord>>();
            if (model is null)
            {
                return results;
            }
            try
            {
                IDataReader<BusinessEntity> businessEntityReader = ValidationRunner.GetDataReader<BusinessEntity>();
                IDataReader<Journey> journeyReader = ValidationRunner.GetDataReader<Journey>();
                IDataReader<JourneyEpisodeGroupEF> journeyEpisodeGroupEFReader = ValidationRunner.GetDataReader<JourneyEpisodeGroupEF>();
                IDataReader<JourneyEpisodeTemplate_Video> episodeReader = ValidationRunner.GetDataReader<JourneyEpisodeTemplate_Video>();
                IDataReader<ChildJourney> childJourneyReader = ValidationRunner.GetDataReader<ChildJourney>();
                // The bool is discarded; && stops at the first CheckReader returning false, so
                // later readers go unchecked, but the lookups below still run.
                _ = ValidationRunnerHelper.CheckReader(model, businessEntityReader, results) &&
                    ValidationRunnerHelper.CheckReader(model, journeyReader, results) &&
                    ValidationRunnerHelper.CheckReader(model, journeyEpisodeGroupEFReader, results) &&
                    ValidationRunnerHelper.CheckReader(model, episodeReader, results) &&
                    ValidationRunnerHelper.CheckReader(model, childJourneyReader, results);

                // With a default ParentEntityId the parent branch is skipped, so not even Unknown
                // or Repcast draws a warning.
                if(model.ParentEntityId != default)
                {
                    // Types with no branch, such as MasterCampaign (5) or ChildCampaign (6) with a
                    // set id, produce no message here.
                    if(model.ParentEntityType == MediaParentEntityType.BusinessEntity)
                    {
                        results.AddRange(await ValidateReference(model, businessEntityReader));
                    }
                    else if(model.ParentEntityType == MediaParentEntityType.Journey)
                    {
                        results.AddRange(await ValidateReference(model, journeyReader));
                    }
                    else if (model.ParentEntityType == MediaParentEntityType.EpisodeGroup)
                    {
                        results.AddRange(await ValidateReference(model, journeyEpisodeGroupEFReader));
                    }
                    else if (model.ParentEntityType == MediaParentEntityType.Episode)
                    {
                        results.AddRange(await ValidateReference(model, episodeReader));
                    }
                    else if (model.ParentEntityType == MediaParentEntityType.ChildJourney)
                    {
                        results.AddRange(await ValidateReference(model, childJourneyReader));
                    }
                    else if(model.ParentEntityType == MediaParentEntityType.Repcast)
                    {
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Media Item claims to have a repcast parent type, but that is not a valid parent to have anymore");
                    }
                    else if (model.ParentEntityType == MediaParentEntityType.Unknown)
                    {
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Media Item has an parent type of Unknown. The parent should be known.");
                    }
                }


                // Takes templates whose VideoSelection equals InternalId or whose
                // AdditionalVideoIds contains it, a null list counting as empty; e.g. InternalId
                // "v1" matches AdditionalVideoIds ["v0", "v1"].
                IEnumerable<JourneyEpisodeTemplate_Video> allAppropriateEpisodeTemplates = (await episodeReader.GetAllAsync())
                    .Where(m => m.VideoSelection == model.InternalId || ((m.AdditionalVideoIds ?? new List<string>()).Contains(model.InternalId)));

                // This info message makes results non-empty, so the closing passing result is not
                // added.
                if (!allAppropriateEpisodeTemplates.Any())
                {
                    ValidationRunnerHelper.AddCustomInfoMessage(model, results, $"No episodes were found that use this video. If this is not newly created, maybe it should be deleted");
                }

            }
            catch (Exception e)
            {
                // Results gathered before the exception stay in the list alongside this warning.
                ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Exception occurred while validating {e.Message}");
            }
            // When no message was produced, a single passing Custom result is added so
            // callers always get an explicit verdict.
            if (!results.Any())
            {
                var result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom, ValidationResultSeverity.None);
                result.IsValid = true;
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// Generic over the reader's model so one method serves every parent type; it fetches by
        /// ParentEntityId and returns an empty list when found, or one warning naming the type and
        /// id when GetAsync returns null.
        /// </summary>
        private async static Task<List<IModelValidationResult<VideoLibraryRecord>>> ValidateReference<TModel>(VideoLibraryRecord model, IDataReader<TModel> reader) where TModel : IGloballyUnique
        {

            List<IModelValidationResult<VideoLibraryRecord>> results = new List<IModelValidationResult<VideoLibraryRecord>>();
            var referencedModel = await reader.GetAsync(model.ParentEntityId);
            if (referencedModel is null)
            {
                ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Media Item claims to have parent of type {model.ParentEntityType} with id {model.ParentEntityId} but it was not found");
            }

            return results;
        }
    }
}
