using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Helper methods for often used validation results.
/// </summary>
public static class ValidationRunnerHelper
{
    /// <summary>
    /// Checks the reader and adds a warning message if reader is null.
    /// </summary>
    /// <typeparam name="TValidationModel"></typeparam>
    /// <typeparam name="TReadModel"></typeparam>
    /// <param name="model">The model.</param>
    /// <param name="reader">The reader.</param>
    /// <param name="results">The results.</param>
    /// <returns></returns>
    public static bool CheckReader<TValidationModel, TReadModel>(TValidationModel model, IDataReader<TReadModel> reader, List<IModelValidationResult<TValidationModel>> results)
        where TReadModel : IGloballyUnique
    {
        // A missing reader becomes a warning in results instead of an exception, so callers can
        // skip this validation and keep going.
        if (reader is null)
        {
            AddCustomWarningMessage(model, results, $"In order to perform this validation you must register a data reader for {typeof(TReadModel).Name} with {nameof(ValidationRunner)}.{nameof(ValidationRunner.RegisterDataReader)}");
            // false tells the caller to stop this check; the warning is already in results.
            return false;
        }
        return true;
    }
    /// <summary>
    /// Adds the custom failure message to the passed in results object as a <seealso cref="ModelValidationResult{TModel}"/>
    /// </summary>
    /// <typeparam name="TModel">The type of model for the validation, only used to generate model result</typeparam>
    /// <param name="model">The model</param>
    /// <param name="results">The current results list to add the result to</param>
    /// <param name="message">The message reported by the validation</param>
    public static void AddCustomFailureMessage<TModel>(TModel model, List<IModelValidationResult<TModel>> results, string message)
    {
        // Failures are tagged Custom, unlike the CustomInline type used for type-mismatch
        // errors in ValidationRunner.
        var item = ModelValidationResult.CreateFailure(model, ValidationResultType.Custom, message);
        results.Add(item);
    }

    /// <summary>
    /// Adds the custom warning message to the passed in results object as a <seealso cref="ModelValidationResult{TModel}"/>
    /// </summary>
    /// <typeparam name="TModel">The type of model for the validation, only used to generate model result</typeparam>
    /// <param name="model">The model</param>
    /// <param name="results">The current results list to add the result to</param>
    /// <param name="message">The message reported by the validation</param>
    public static void AddCustomWarningMessage<TModel>(TModel model, List<IModelValidationResult<TModel>> results, string message)
    {
        // Warnings are tagged Custom, just like failures and info messages from this
        // class.
        var item = ModelValidationResult.CreateWarning(model, ValidationResultType.Custom, message);
        results.Add(item);
    }

    /// <summary>
    /// Adds the custom information message to the passed in results object as a <seealso cref="ModelValidationResult{TModel}"/>
    /// </summary>
    /// <typeparam name="TModel">The type of model for the validation, only used to generate model result</typeparam>
    /// <param name="model">The model</param>
    /// <param name="results">The current results list to add the result to</param>
    /// <param name="message">The message reported by the validation</param>
    public static void AddCustomInfoMessage<TModel>(TModel model, List<IModelValidationResult<TModel>> results, string message)
    {
        // Info messages are tagged Custom, just like failures and warnings from this
        // class.
        var item = ModelValidationResult.CreateInfo(model, ValidationResultType.Custom, message);
        results.Add(item);
    }
}
