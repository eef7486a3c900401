/*
 * Holds one validation outcome: the model, its id and type, the kind of check, a severity, whether
 * it passed and a message. Static factories fill these in for each kind of result: CreateFailure
 * and CreateWarning mark the result invalid, while CreateInfo marks it valid. The generic subclass
 * only accepts a TModel or null as its model and exposes it as Model; FromResult copies an untyped
 * result into that form.
 */
namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This is the base model result object.
/// </summary>
public class ModelValidationResult : IModelValidationResult
{
    /// <summary>
    /// Taken from the model when it implements IGloballyUnique, otherwise Guid.Empty.
    /// </summary>
    public Guid Id { get; set; }

    public ValidationResultType ResultType { get; set; }

    public ValidationResultSeverity ResultSeverity { get; set; }

    public Type ModelType { get; set; }

    public bool IsValid { get; set; }

    public string Message { get; set; }

    /// <summary>
    /// Virtual so that the generic subclass can reject models of the wrong type.
    /// </summary>
    public virtual object ModelObject { get; set; }

    /// <summary>
    /// ModelType is the static TModel here but the runtime type in the untyped overload. For
    /// example, a Derived passed as Base records Base here and Derived there, and a null model
    /// gives a null ModelType only in the untyped form.
    /// </summary>
    public static ModelValidationResult<TModel> CreateBaseResult<TModel>(TModel model, ValidationResultType resultType, ValidationResultSeverity severity = ValidationResultSeverity.None)
    {
        return new ModelValidationResult<TModel>
        {
            Id = (model as IGloballyUnique)?.Id ?? Guid.Empty,
            Model = model,
            ModelType = typeof(TModel),
            ResultType = resultType,
            ResultSeverity = severity
        };
    }

    public static ModelValidationResult CreateBaseResult(object model, ValidationResultType resultType, ValidationResultSeverity severity = ValidationResultSeverity.None)
    {
        return new ModelValidationResult
        {
            Id = (model as IGloballyUnique)?.Id ?? Guid.Empty,
            ModelObject = model,
            ModelType = model?.GetType(),
            ResultType = resultType,
            ResultSeverity = severity
        };
    }

    public static ModelValidationResult<TModel> CreateFailure<TModel>(TModel model, ValidationResultType resultType, string message)
    {
        // CreateBaseResult leaves IsValid at its default of false; it is set here explicitly along
        // with the message.
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Error);
        result.IsValid = false;
        result.Message = message;
        return result;
    }

    public static ModelValidationResult CreateFailure(object model, ValidationResultType resultType, string message)
    {
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Error);
        result.IsValid = false;
        result.Message = message;
        return result;
    }

    public static ModelValidationResult<TModel> CreateWarning<TModel>(TModel model, ValidationResultType resultType, string message)
    {
        // Warnings are also marked invalid, so callers checking IsValid treat them the same as
        // failures, and only the severity tells them apart.
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Warning);
        result.IsValid = false;
        result.Message = message;
        return result;
    }

    public static ModelValidationResult CreateWarning(object model, ValidationResultType resultType, string message)
    {
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Warning);
        result.IsValid = false;
        result.Message = message;
        return result;
    }

    public static ModelValidationResult<TModel> CreateInfo<TModel>(TModel model, ValidationResultType resultType, string message)
    {
        // Informational results count as valid and simply carry a message.
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Informational);
        result.IsValid = true;
        result.Message = message;
        return result;
    }

    public static ModelValidationResult CreateInfo(object model, ValidationResultType resultType, string message)
    {
        var result = CreateBaseResult(model, resultType, ValidationResultSeverity.Informational);
        result.IsValid = true;
        result.Message = message;
        return result;
    }
}

/// <summary>
/// This is the base model result object with generic type support.
/// </summary>
public class ModelValidationResult<TModel> : ModelValidationResult, IModelValidationResult<TModel>
{
    public override object ModelObject
    {
        get => base.ModelObject;
        set
        {
            // Null is checked separately because "value is TModel" is false for null; anything
            // else that is not a TModel is rejected.
            if (value is TModel || value == null)
            {
                base.ModelObject = value;
            }
            else
            {
                throw new ArgumentException($"Unable to set {nameof(ModelObject)} with a value of type {value.GetType()} only {typeof(TModel)} is allowed");
            }
        }
    }
    public TModel Model
    {
        // If TModel is a value type and ModelObject is null, unboxing null throws a
        // NullReferenceException.
        get => (TModel)ModelObject;
        set => ModelObject = value;
    }

    public static ModelValidationResult<TModel> FromResult(IModelValidationResult validationResult)
    {
        // The ModelObject assignment goes through the overridden setter, so copying a result whose
        // model is not a TModel throws ArgumentException.
        return new ModelValidationResult<TModel>()
        {
            Id = validationResult.Id,
            IsValid = validationResult.IsValid,
            Message = validationResult.Message,
            ModelObject = validationResult.ModelObject,
            ModelType = validationResult.ModelType,
            ResultType = validationResult.ResultType,
            ResultSeverity = validationResult.ResultSeverity
        };
    }
}
