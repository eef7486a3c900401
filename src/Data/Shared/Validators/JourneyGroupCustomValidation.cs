/*
 * Checks that a journey group's dropdown form and its journeys line up one to one. When the form
 * has dropdowns, all journeys are loaded, those with this group's Id are kept, and every
 * combination of dropdown values the form can produce is listed. A combination matched by no
 * journey or by several journeys warns, and so does a journey whose form values match no
 * combination. Groups without dropdowns skip the checks and get a single valid result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared.Validators;

public static class JourneyGroupCustomValidation
{
    public static async Task<List<IModelValidationResult<JourneyGroupEF>>> ValidateModel(JourneyGroupEF model)
    {
        List<IModelValidationResult<JourneyGroupEF>> results = new();
        if (model == null) return results;

        try
        {
            // A null FormDefinition, null DropDowns or an empty dropdown list skips all checks, so
            // such a group is reported valid.
            if(model.FormDefinition?.DropDowns?.Any() ?? false)
            {
                var journeyReader = ValidationRunner.GetDataReader<Journey>();
                ValidationRunnerHelper.CheckReader<JourneyGroupEF, Journey>(model, journeyReader, results);
                // The list is built once because it is enumerated for every possibility and again
                // in the second loop.
                var journeysForGroup = (await journeyReader.GetAllAsync()).Where(m => m.JourneyGroupId == model.Id).ToList();
                var allPossibilities = model.FormDefinition.GetAllPossibleJourneys() ?? new();
                foreach(var possibility in allPossibilities)
                {
                    // Matching uses IsEquivalentTo, not reference equality. A journey with null
                    // form values never matches any possibility.
                    var matches = journeysForGroup.Where(m => m.JourneyGroupFormValues?.IsEquivalentTo(possibility) ?? false);

                    // Values are sorted by DropDownId so the text is the same whatever order they
                    // are stored in, for example "(DropDown: 1, Value: A) , (DropDown: 2, Value:
                    // B)".
                    string possiblityDebugString = string.Join(" , ", 
                        possibility.Values?.OrderBy(m => m.DropDownId)
                        .Select(m => $"(DropDown: {m.DropDownId}, Value: {m.Value})"));
                    // Zero matches means the combination has no journey. Two or more means the
                    // choice is ambiguous. Exactly one match is the only case that stays silent.
                    if (!matches.Any())
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Journey group has form values but no journey matches it. {possiblityDebugString}");
                    else if (matches.Count() > 1)
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Journey group has more than one journey matching these form values. {possiblityDebugString}");
                }

                foreach (var journey in journeysForGroup)
                {
                    // This reverse check catches journeys whose values the form cannot produce,
                    // for example a value that is no longer offered by a dropdown.
                    var foundPossibility = allPossibilities.Where(m => m.IsEquivalentTo(journey.JourneyGroupFormValues));
                    // The trailing "?? []" leaves the text empty when a journey has no form
                    // values.
                    string journeyDebugString = string.Join(" , ", 
                        journey.JourneyGroupFormValues?.Values?.OrderBy(m => m.DropDownId)
                        .Select(m => $"(DropDown: {m.DropDownId}, Value: {m.Value})") ?? []);
                    if (!foundPossibility.Any())
                        ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Journey in journey group has form values but the journey group does not support these form values. {journeyDebugString}");
                }
            }
        }
        catch (Exception e)
        {
            ValidationRunnerHelper.AddCustomWarningMessage(model, results, "Exception occurred while validating " + e.Message);
        }

        if (!results.Any())
        {
            var result = ModelValidationResult.CreateBaseResult<JourneyGroupEF>(model, ValidationResultType.Custom, ValidationResultSeverity.None);
            result.IsValid = true;
            results.Add(result);
        }

        return results;
    }
}
