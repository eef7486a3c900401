using Core.Data.Shared.CustomValidators.Internals;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This class provides support for validating using FluentValidations inline validator.
/// </summary>
public static class InlineValidatorHelper
{
    /// <summary>
    /// This function attempts to use the <see cref="ValidatorAttribute"/> when it determines the inline validator is not being directly specified.
    /// </summary>
    public static IModelValidationResult ValidateObject(object model, FluentValidation.IValidator? validator = null)
    {
        // The result type records whether the validator was passed in or found through the
        // attribute.
        var result = ModelValidationResultHelper.InitiateResult(model, validator == null ? ValidationResultType.Inline : ValidationResultType.CustomInline);
        var context = new FluentValidation.ValidationContext<object>(model);
        if (validator is null)
        {
            // Without an explicit validator, the validator is looked up from the model's
            // ValidatorAttribute.
            validator = ValidatorAttribute.GetValidator(model);
        }
        if(validator is null)
        {
            // With no validator at all this returns null instead of a result, so callers must
            // handle null.
            return null;
        }
        SetValidionData(result, model, validator, context);
        return result;
    }

    /// <summary>
    /// This function attempts to use the <see cref="ValidatorAttribute"/> when it determines the inline validator is not being directly specified.
    /// </summary>
    public static IModelValidationResult<TModel> Validate<TModel>(TModel model, FluentValidation.IValidator<TModel>? validator = null)
    {
        var result = ModelValidationResultHelper.InitiateResult<TModel>(model, validator == null ? ValidationResultType.Inline : ValidationResultType.CustomInline);
        var context = new FluentValidation.ValidationContext<TModel>(model);
        if (validator is null)
        {
            validator = ValidatorAttribute.GetValidator<TModel>();
        }
        if(validator is null)
        {
            return null;
        }
        SetValidionData(result, model, validator, context);
        return result;
    }

    private static void SetValidionData(IModelValidationResult result, object model, FluentValidation.IValidator validator, FluentValidation.IValidationContext context)
    {
        // A null model is treated as valid without running the validator.
        if (model == null)
        {
            result.IsValid = true;
            return;
        }
        var validationResult = validator.Validate(context);
        result.IsValid = validationResult.IsValid;
        // Failures are joined one per line with CRLF; a valid result has no message.
        result.Message = validationResult.IsValid ? null : validationResult.ToString("\r\n");
        result.ResultSeverity = result.IsValid ? ValidationResultSeverity.None : ValidationResultSeverity.Error;
    }
}
