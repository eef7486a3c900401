/*
 * Validates a business entity by gathering its inheritable values across the hierarchy and
 * reporting each required color that no level defines. A reader check must pass before the
 * hierarchy is read, and exceptions become warnings. An empty outcome is replaced by one valid
 * result, so only a null model gives an empty list.
 */
using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared.Validators;

public static class BusinessEntityCustomValidation
{
	public static async Task<List<IModelValidationResult<BusinessEntity>>> ValidateModel(BusinessEntity model)
	{
		List<IModelValidationResult<BusinessEntity>> results = new();

		// A null model returns at once, so it does not receive the default valid result added
		// below.
		if (model == null)
			return results;

		try
		{
			var reader = ValidationRunner.GetDataReader<BusinessEntity>();

			// The hierarchy is read only when CheckReader, which is given the results list,
			// returns true.
			if(ValidationRunnerHelper.CheckReader(model, reader, results))
			{
                var inheritedData = await BusinessEntityHierarchyHelper.GetInheritedDataFromHierarchy(model, reader);
				results.AddRange(GetValidationForInheritableData(model, inheritedData));
            }
		}
		catch(Exception ex)
		{
			// Any exception, from the reader lookup or the hierarchy read, becomes a warning entry
			// instead of propagating.
			ValidationRunnerHelper.AddCustomWarningMessage(model, results, $"Exception occurred while validating {ex.Message}");
        }

		// When nothing was reported, one valid Custom result with severity None is added.
		if(results.Any() == false)
		{
			var result = ModelValidationResult.CreateBaseResult(model, ValidationResultType.Custom,ValidationResultSeverity.None);
			result.IsValid = true;
			results.Add(result);
        }

		return results;
    }

	/// <summary>
	/// Adds one failure for each of the six colors that is null in the inherited data, so two
	/// missing colors give two entries.
	/// </summary>
	static List<IModelValidationResult<BusinessEntity>> GetValidationForInheritableData(BusinessEntity model, EntityInheritableData inheritableData)
	{
		List<IModelValidationResult<BusinessEntity>> results = new();

		if (inheritableData.ButtonColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"ButtonColor must be defined somewhere in the hierarchy");

		if (inheritableData.ButtonTextColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"ButtonTextColor must be defined somewhere in the hierarchy");

		if (inheritableData.FooterColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"FooterColor must be defined somewhere in the hierarchy");

		if (inheritableData.FooterLinkColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"FooterLinkColor must be defined somewhere in the hierarchy");

		if (inheritableData.HeaderColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"HeaderColor must be defined somewhere in the hierarchy");

		if (inheritableData.VideoBackgroundColor == null)
			ValidationRunnerHelper.AddCustomFailureMessage(model, results, $"VideoBackgroundColor must be defined somewhere in the hierarchy");
		return results;
	}
}
