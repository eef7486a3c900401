using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Extension methods that let any object be validated, either by its own validator attribute or by
/// every registered validation run together.
/// </summary>
public static class ValidatorExtensionMethods
{
    /// <summary>
    /// Evaluates if the object is valid based on the configured <see cref="ValidatorAttribute"/>
    /// </summary>
    /// <param name="obj">Object to validate</param>
    /// <param name="throwWhenNotValid">When true, will throw the FluentValidation Exception when not valid.
    /// When false, will just return a value</param>
    /// <returns>True if all validation succeeds, else false</returns>
    /// <exception cref="ValidationException">If not valid and the stored validator type doesn't throw on invalid validations</exception>
    public static bool IsValid(this object obj, bool throwWhenNotValid = true)
    {
        return ValidatorAttribute.Validate(obj, throwWhenNotValid);
    }

    public static async Task<bool> IsGloballyValid(this object obj, bool throwWhenNotValid = true)
    {
        // Only failed results with severity Error or Unknown count here, so failures at any other
        // severity never make the object invalid.
        var validationResults =
            from v in await ValidationRunner.RunValidations(obj)
            where !v.IsValid
                  && v.ResultSeverity is ValidationResultSeverity.Error or ValidationResultSeverity.Unknown
            select v;
        // The query is deferred, so each Any() and the loop below run it again over the results
        // already awaited, not the validations.
        if (throwWhenNotValid
            && validationResults.Any() is true)
        {
            StringBuilder messageBuilder = new StringBuilder();
            // The id goes into the message only when the object is IGloballyUnique, so other types
            // are named by type alone.
            if (obj is IGloballyUnique typeWithId)
            {
                messageBuilder.AppendLine($"Validation Errors For: {obj.GetType().Name} with id: {typeWithId.Id}");
            }
            else
            {
                messageBuilder.AppendLine($"Validation Errors For: {obj.GetType().Name}");
            }

            foreach (var validationResult in validationResults)
            {
                messageBuilder.AppendLine(
                    $"Validation Type: {validationResult.ResultType} Message: {validationResult.Message}");
            }

            // One exception holds every failing result, one per line, after a header line naming
            // the object.
            throw new ValidationException(messageBuilder.ToString());
        }

        // Reached when throwing is off or nothing failed; with throwing on, this can only return
        // true.
        return !validationResults.Any(); //returns true if there are no errors, false otherwise
    }
}
