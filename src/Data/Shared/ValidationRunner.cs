using Evvovel.Core.Helpers;
using FluentValidation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// A service orchestration to help validate objects.
/// </summary>
public static class ValidationRunner
{
    /// <summary>
    /// Gets or sets the lookup videos by internal id.
    /// </summary>
    /// <value>
    /// The lookup videos by internal identifier.
    /// </value>
    public static Func<string, Task<IEnumerable<VideoLibraryRecord>>> LookupVideosByInternalId { get; set; }

    /// <summary>
    /// Lock guarding the types that will be validated with <seealso cref="RunAllValidations"/>
    /// </summary>
    private static SemaphoreSlim typesToValidateLock = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Types that will be validated with <seealso cref="RunAllValidations"/>
    /// </summary>
    private static List<Type> TypesToValidate = new List<Type>();

    /// <summary>
    /// Configured model serialization types that should run with validation
    /// </summary>
    private static ConcurrentDictionary<Type, List<SerializationType>> SerializationValidationTypes = new ConcurrentDictionary<Type, List<SerializationType>>();

    /// <summary>
    /// Configured validators that should be run with the model
    /// </summary>
    private static ConcurrentDictionary<Type, List<IValidator>> FutureValidators = new ConcurrentDictionary<Type, List<IValidator>>();

    /// <summary>
    /// Configured object comparers that should be run with the model
    /// </summary>
    private static ConcurrentDictionary<Type, Func<object, object, string>> ObjectComparers = new ConcurrentDictionary<Type, Func<object, object, string>>();

    /// <summary>
    /// Configured data readers that should be run with the model
    /// </summary>
    private static ConcurrentDictionary<Type, object> DataReaderStore = new ConcurrentDictionary<Type, object>();

    /// <summary>
    /// Configured validators based on model that return inline results
    /// </summary>
    private static ConcurrentDictionary<Type, List<Func<object, Task<List<IModelValidationResult>>>>> CustomValidators { get; set; } = new ConcurrentDictionary<Type, List<Func<object, Task<List<IModelValidationResult>>>>>();

    #region Cache
    /// <summary>
    /// Wrapper to refresh all model provider caches within this instance
    /// </summary>
    public static void ClearReaderCaches()
    {
        // Only readers that also implement IDataCache are cleared; any other registered reader is
        // skipped without error.
        foreach (var item in DataReaderStore)
        {
            if (item.Value is IDataCache cache)
            {
                cache.ClearCache();
            }
        }
    }

    /// <summary>
    /// Wrapper to refresh model provider cache of a given type, contained withing this instance
    /// </summary>
    /// <param name="modelType">The type of the model to clear the cache of</param>
    public static void ClearReaderCache(Type modelType)
    {
        // An unregistered type does nothing here; the fallback readers from DataReaders are not
        // touched by this method.
        if (DataReaderStore.ContainsKey(modelType))
        {
            if (DataReaderStore[modelType] is IDataCache cache)
            {
                cache.ClearCache();
            }
        }
    }
    #endregion

    #region Configuration methods

    /// <summary>
    /// Registers a model for validation with <seealso cref="RunAllValidations"/>
    /// </summary>
    public static void RegisterTypeToValidate(Type type)
    {
        // Wait is inside the try, so if Wait throws, the finally still calls Release and the
        // semaphore count can rise above one.
        try
        {
            typesToValidateLock.Wait();
            // A type is added at most once, so registering the same type twice never makes
            // RunAllValidations run it twice.
            if (!TypesToValidate.Any(m => m == type))
            {
                TypesToValidate.Add(type);
            }
        }
        finally
        {
            typesToValidateLock.Release();
        }
    }

    /// <summary>
    /// Removes a model type from validation with <seealso cref="RunAllValidations"/>
    /// </summary>
    public static void RemoveTypeToValidate(Type type)
    {
        try
        {
            typesToValidateLock.Wait();
            // Removing a type that was never registered is a no-op.
            TypesToValidate.Remove(type);
        }
        finally
        {
            typesToValidateLock.Release();
        }
    }

    /// <summary>
    /// Register a type of validator that will be used when running validations with <seealso cref="ValidateModelInlineUsingFutureValidators{TModel}(TModel)"/>
    /// </summary>
    /// <typeparam name="TModel">The model type for the validation</typeparam>
    /// <param name="futureValidator">An instance of the type validator to be registered with the model</param>
    public static void RegisterFutureValidator<TModel>(IValidator<TModel> futureValidator)
    {
        RegisterFutureValidator(typeof(TModel), futureValidator);
    }

    /// <summary>
    /// Register a type of validator that will be used when running validations with <seealso cref="ValidateModelInlineUsingFutureValidators{TModel}(TModel)"/>
    /// </summary>
    /// <param name="type">The model type for the validation</param>
    /// <param name="futureValidator">An instance of the type validator to be registered with the model</param>
    public static void RegisterFutureValidator(Type type, IValidator futureValidator)
    {
        // Validators are unique per concrete validator class, so a second instance of the same
        // class is silently ignored and the first instance stays in use.
        if (FutureValidators.TryGetValue(type, out List<IValidator> futureValidators))
        {
            if (!futureValidators.Any(m => m.GetType() == futureValidator.GetType()))
            {
                // The list is mutated in place while it is already stored in the dictionary; the
                // dictionary's thread safety does not cover the list itself.
                futureValidators.Add(futureValidator);
                FutureValidators.AddOrUpdate(type, futureValidators, (key, old) => futureValidators);
            }
        }
        else
        {
            futureValidators = new List<IValidator>
            {
                futureValidator
            };
            // If two threads register the first validator for a type at the same moment, the later
            // AddOrUpdate replaces the earlier list and one validator is lost.
            FutureValidators.AddOrUpdate(type, futureValidators, (key, old) => futureValidators);
        }
    }

    /// <summary>
    /// Removes the registered validator types for the given model type
    /// </summary>
    /// <param name="type">The type of model to remove the validators from</param>
    public static void RemoveFutureValidators(Type type)
    {
        // Drops every validator for the type at once; there is no way to remove a single validator
        // class.
        FutureValidators.TryRemove(type, out var _ /* i don't really care about the removed element so I'm dumping it*/);
    }

    /// <summary>
    /// Gets instances of the future validators assigned to the given model if any validators exist
    /// </summary>
    /// <param name="type">The type of model to find validators for</param>
    /// <returns>Returns a list of instances of the future validators</returns>
    public static List<IValidator> GetFutureValidators(Type type)
    {
        if (FutureValidators.TryGetValue(type, out List<IValidator> futureValidators))
        {
            // The stored list itself is returned, so changes a caller makes to it also change the
            // registration.
            return futureValidators;
        }

        // A fresh empty list is returned for unknown types, so callers never get null.
        return new List<IValidator>();
    }

    /// <summary>
    /// Registers a serialization type to validate when running <seealso cref="ValidateModelSerialization{TModel}(TModel, SerializationType)"/>
    /// </summary>
    /// <typeparam name="TModel">The type of model to register this serialization type with</typeparam>
    /// <param name="serializationType">The type of serialization to add to the list of validations to perform</param>
    public static void RegisterSerializationType<TModel>(SerializationType serializationType)
    {
        RegisterSerializationType(typeof(TModel), serializationType);
    }

    /// <summary>
    /// Registers a serialization type to validate when running <seealso cref="ValidateModelSerialization{TModel}(TModel, SerializationType)"/>
    /// </summary>
    /// <param name="type">The type of model to register this serialization type with</param>
    /// <param name="serializationType">The type of serialization to add to the list of validations to perform</param>
    public static void RegisterSerializationType(Type type, SerializationType serializationType)
    {
        // Duplicate serialization types are ignored, so each registered format is round-tripped
        // once per record.
        if (SerializationValidationTypes.TryGetValue(type, out List<SerializationType> serializationTypes))
        {
            if (!serializationTypes.Any(m => m == serializationType))
            {
                serializationTypes.Add(serializationType);
            }
            SerializationValidationTypes.AddOrUpdate(type, serializationTypes, (key, old) => serializationTypes);
        }
        else
        {
            serializationTypes = new List<SerializationType>
            {
                serializationType
            };
            SerializationValidationTypes.AddOrUpdate(type, serializationTypes, (key, old) => serializationTypes);
        }
    }

    /// <summary>
    /// Removes a serialization type from the list for the given model
    /// </summary>
    /// <param name="type">The type of model to remove the serialization type for</param>
    /// <param name="serializationType">The type of serialization to remove from the list of validations for this model</param>
    public static void RemoveSerializationType(Type type, SerializationType serializationType)
    {
        if (SerializationValidationTypes.TryGetValue(type, out List<SerializationType> serializationTypes))
        {
            // RemoveAll is used so every matching entry goes; an empty list is left in place
            // rather than removing the key.
            serializationTypes.RemoveAll(m => m == serializationType);
            SerializationValidationTypes.AddOrUpdate(type, serializationTypes, (key, old) => serializationTypes);
        }
    }

    /// <summary>
    /// Gets the list of serialization types for a given model
    /// </summary>
    /// <param name="type">The type of model to get the list of serialization types for</param>
    /// <returns>The list of registered serialization types for the given model type</returns>
    public static List<SerializationType> GetSerializationTypes(Type type)
    {
        if (SerializationValidationTypes.TryGetValue(type, out List<SerializationType> serializationTypes))
        {
            // The stored list itself is returned, so changes a caller makes to it also change the
            // registration.
            return serializationTypes;
        }
        return new List<SerializationType>();
    }

    /// <summary>
    /// Registers an object comparer to validate when running <seealso cref="ValidateModelSerialization{TModel}(TModel, SerializationType)"/>
    /// </summary>
    /// <typeparam name="TModel">The model type that should be used with this comparer function</typeparam>
    /// <param name="comparer">The comparer function that is run for the object with the json deserialized converted object and the original one</param>
    public static void RegisterComparer<TModel>(Func<TModel, TModel, string> comparer)
    {
        // The typed comparer is wrapped so it can be stored with an object signature; the wrapper
        // checks both arguments before calling it.
        RegisterObjectComparer(typeof(TModel), (expected, actual) =>
        {
            // Two nulls count as a match and produce an empty message, meaning no difference.
            if (expected == null && actual == null)
            {
                return string.Empty;
            }
            // The comparer only runs when both values have type TModel; any other combination
            // produces an error message instead.
            if (actual is TModel actualModel)
            {
                if (expected is TModel expectedModel)
                {
                    return comparer(expectedModel, actualModel);
                }
            }
            // Reached only when actual is a TModel but expected is not, meaning the original
            // object is the one with the wrong type.
            if (actual is TModel jsonModel)
            {
                //I can return a nasty message as this is dev facing
                return $"Original comparison model does not match the expected type";
            }

            // Also returned when expected is null and actual is not, and when actual is null and
            // expected is not.
            return "Deserialized does not match the expected type or is null";
        });
    }

    /// <summary>
    /// Registers an object comparer to validate when running <seealso cref="ValidateModelSerialization{TModel}(TModel, SerializationType)"/>
    /// </summary>
    /// <param name="type">The type of model that should be used with this comparer function</param>
    /// <param name="comparer">The comparer function that is run for the object with the json deserialized converted object and the original one</param>
    public static void RegisterObjectComparer(Type type, Func<object, object, string> comparer)
    {
        // Only one comparer is kept per type; registering again replaces the earlier one.
        ObjectComparers.AddOrUpdate(type, comparer, (key, old) => comparer);
    }

    /// <summary>
    /// Removed a registered object comparer from the list of comparers to run
    /// </summary>
    /// <param name="type">The type of model to remove the comparer for</param>
    public static void RemoveObjectComparer(Type type)
    {
        ObjectComparers.TryRemove(type, out var _ /* i don't really care about the removed element so I'm dumping it*/);
    }

    /// <summary>
    /// Gets the object comparer function that will be used when running <seealso cref="ValidateModelSerialization{TModel}(TModel, SerializationType)"/>
    /// </summary>
    /// <param name="type">The model that reported has requirement to get the comparer for</param>
    /// <returns>Returns the function to be executed to compare the json serialized model to the original one</returns>
    public static Func<object, object, string> GetObjectComparer(Type type)
    {
        if (ObjectComparers.TryGetValue(type, out Func<object, object, string> comparer))
        {
            return comparer;
        }
        // Null means no comparer is registered, and SerializationValidationHelper receives that
        // null.
        return null;
    }

    /// <summary>
    /// Registers the data reader to be used when running <seealso cref="RunAllValidations"/> and <seealso cref="RunValidations{TModel}"/>
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <param name="dataReader"></param>
    public static void RegisterDataReader<TModel>(IDataReader<TModel> dataReader)
        where TModel : IGloballyUnique
    {
        // The reader registered last for a type replaces the earlier one.
        DataReaderStore.AddOrUpdate(typeof(TModel), dataReader, (key, old) => dataReader);
    }

    /// <summary>
    /// Gets the data reader for the given type
    /// </summary>
    /// <typeparam name="TModel">The type of model that should be used to look up the registered data reader</typeparam>
    /// <returns>Returns the provider instance for the given type</returns>
    public static IDataReader<TModel> GetDataReader<TModel>()
        where TModel : IGloballyUnique
    {
        if (DataReaderStore.TryGetValue(typeof(TModel), out object cachedDataReader))
        {
            // If the stored reader does not implement IDataReader<TModel>, the as cast returns
            // null and the DataReaders fallback is not tried.
            return cachedDataReader as IDataReader<TModel>;
        }

        //Fall back if there isn't a configured one to the standard DataReader store.
        return DataReaders.GetDataReader<TModel>();
    }

    /// <summary>
    /// Gets the object data reader for the given type
    /// </summary>
    /// <param name="type">The type of object to find the registered data reader for</param>
    /// <returns>Returns the data reader instance if there is one configured</returns>
    public static IDataObjectReader GetDataObjectReader(Type type)
    {
        if (DataReaderStore.TryGetValue(type, out object cachedDataReader))
        {
            // If the stored reader does not implement IDataObjectReader, the as cast returns null
            // and the DataReaders fallback is not tried.
            return cachedDataReader as IDataObjectReader;
        }

        //Fall back if there isn't a configured one to the standard DataReader store.
        return DataReaders.GetDataObjectReader(type);
    }

    /// <summary>
    /// Registers a custom validator function to run inline when a model is passed. 
    /// </summary>
    /// <typeparam name="TModel">The model that this custom validator will be run against</typeparam>
    /// <param name="customValidator">The function to run with an instance of the model type</param>
    public static void RegisterCustomValidator<TModel>(Func<TModel, Task<List<IModelValidationResult<TModel>>>> customValidator)
    {
        //We have to convert the typed list to a list of IModelValidationResult for the WebAPI serialization
        RegisterCustomValidator(typeof(TModel), async model =>
        {
            // A type mismatch becomes a failed result instead of an exception, so one wrong
            // registration does not stop a whole run.
            if (model is TModel validatedModel)
            {
                return (await customValidator(validatedModel)).Cast<IModelValidationResult>().ToList();
            }
            else
            {
                //Add an error message saying that the registered validator doesn't match the actual instance type
                return new List<IModelValidationResult>
                {
                    new ModelValidationResult
                    {
                        // ModelType is null when the model is null, because the message and type
                        // both use the null-conditional operator.
                        IsValid = false,
                        Message = $"Unable to validate because the type of object expected is {typeof(TModel)} but the object passed in is {model?.GetType()}",
                        ModelObject = model,
                        ModelType = model?.GetType(),
                        ResultType = ValidationResultType.CustomInline
                    }
                };
            }
        });
    }

    /// <summary>
    /// Registers a custom validator function to run inline when a model is passed. 
    /// </summary>
    /// <param name="type">The model that this custom validator will be run against</param>
    /// <param name="customValidator">The function to run with an instance of the model type</param>
    public static void RegisterCustomValidator(Type type, Func<object, Task<List<IModelValidationResult>>> customValidator)
    {
        // A null validator is dropped silently instead of being stored and failing later when it
        // is invoked.
        if (customValidator is not null)
        {
            if (CustomValidators.TryGetValue(type, out List<Func<object, Task<List<IModelValidationResult>>>> customValidators))
            {
                // Custom validators, unlike future validators, are never deduplicated, so
                // registering the same function twice makes it run twice.
                customValidators.Add(customValidator);
                CustomValidators.AddOrUpdate(type, customValidators, (key, old) => customValidators);
            }
            else
            {
                customValidators = new List<Func<object, Task<List<IModelValidationResult>>>>
                {
                    customValidator
                };

                CustomValidators.AddOrUpdate(type, customValidators, (key, old) => customValidators);
            }
        }
    }

    /// <summary>
    /// Removes all registered custom validators for the given model <paramref name="type"/> 
    /// </summary>
    /// <param name="type">The model to remove the validators from inline validation</param>
    public static void RemoveCustomValidators(Type type)
    {
        // Drops every custom validator for the type at once.
        CustomValidators.TryRemove(type, out var _ /* i don't really care about the removed element so I'm dumping it*/);
    }

    /// <summary>
    /// Returns the list of registered custom validators for the given <paramref name="type"/>
    /// </summary>
    /// <param name="type">The model to look up registered custom validators for</param>
    /// <returns>Returns a list of delegate functions to invoke to perform inline custom validations with the given inline validator</returns>
    public static List<Func<object, Task<List<IModelValidationResult>>>> GetCustomValidators(Type type)
    {
        if (CustomValidators.TryGetValue(type, out List<Func<object, Task<List<IModelValidationResult>>>> customValidators))
        {
            // The stored list itself is returned, so changes a caller makes to it also change the
            // registration.
            return customValidators;
        }

        return new List<Func<object, Task<List<IModelValidationResult>>>>();
    }

    #endregion

    #region Non-Async Validators

    /// <summary>
    /// Performs custom validation rules that require no external services
    /// </summary>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a single validation result, the method signature allows for a list to be returned but we only need one in this case</returns>
    public static IModelValidationResult ValidateModelInline(object model)
    {
        return InlineValidatorHelper.ValidateObject(model);
    }

    /// <summary>
    /// Performs custom validation rules that require no external services
    /// </summary>
    /// <typeparam name="TModel">The model object to validate</typeparam>
    /// <param name="model">Returns a single validation result, the method signature allows for a list to be returned but we only need one in this case</param>
    /// <returns></returns>
    public static IModelValidationResult<TModel> ValidateModelInline<TModel>(TModel model)
    {
        return InlineValidatorHelper.Validate(model);
    }

    /// <summary>
    /// Performs custom validation rules that are configured for the given type
    /// </summary>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list validation result, the method signature allows for a list to be returned based on the number of future validators configured</returns>
    public static List<IModelValidationResult> ValidateModelInlineUsingFutureValidators(object model)
    {
        var modelFutureValidators = new List<IValidator>();
        // A null model leads to no lookup and an empty result list.
        if (model != null)
        {
            // The lookup uses the runtime type, so validators registered for a base type do not
            // apply to derived instances.
            modelFutureValidators = GetFutureValidators(model.GetType());
        }

        var results = new List<IModelValidationResult>();
        foreach (var futureValidator in modelFutureValidators)
        {
            results.Add(InlineValidatorHelper.ValidateObject(model, futureValidator));
        }
        return results;
    }

    /// <summary>
    /// Performs custom validation rules that are configured for the given type // This method should not include the inline validator based on the design with Validator classes
    /// </summary>
    /// <typeparam name="TModel">The model object to validate</typeparam>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list validation result, the method signature allows for a list to be returned based on the number of future validators configured</returns>
    public static List<IModelValidationResult<TModel>> ValidateModelInlineUsingFutureValidators<TModel>(TModel model)
    {
        var modelFutureValidators = new List<IValidator<TModel>>();
        if (model != null)
        {
            // This Cast throws InvalidCastException if a validator registered for the runtime type
            // does not implement IValidator<TModel>.
            modelFutureValidators = GetFutureValidators(model.GetType()).Cast<IValidator<TModel>>().ToList();
        }

        var results = new List<IModelValidationResult<TModel>>();
        foreach (var futureValidator in modelFutureValidators)
        {
            results.Add(InlineValidatorHelper.Validate(model, futureValidator));
        }
        return results;
    }

    /// <summary>
    /// Performs custom validation rules that are invoked when a model is passed in
    /// </summary>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type <seealso cref="RegisterCustomValidator{TModel}(Func{TModel, Task{List{IModelValidationResult{TModel}}}})"/></param>
    /// <returns>Returns a list validation result, the method signature allows for a list to be returned based on the number of future validators configured</returns>
    public static IModelValidationResult ValidateModelSerialization(object model, SerializationType serializationType)
    {
        Func<object, object, string> serializationModelComparer = null;
        // For a null model no comparer is looked up, and the helper receives null for both the
        // model and the comparer.
        if (model != null)
        {
            serializationModelComparer = GetObjectComparer(model.GetType());
        }
        //return result without loading collaborator data
        return SerializationValidationHelper.ValidateObject(model, serializationType, serializationModelComparer);
    }

    /// <summary>
    /// Performs custom validation rules that are invoked when a model is passed in
    /// </summary>
    /// <typeparam name="TModel">The model object to validate</typeparam>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type <seealso cref="RegisterCustomValidator{TModel}(Func{TModel, Task{List{IModelValidationResult{TModel}}}})"/></param>
    /// <returns>Returns a list validation result, the method signature allows for a list to be returned based on the number of future validators configured</returns>
    public static IModelValidationResult<TModel> ValidateModelSerialization<TModel>(TModel model, SerializationType serializationType)
        where TModel : class
    {
        // Unlike the object overload, the comparer is looked up by the static type TModel, not the
        // runtime type.
        return SerializationValidationHelper.Validate(model, serializationType, GetObjectComparer(typeof(TModel)));
    }

    #endregion

    #region Async Validators

    /// <summary>
    /// Loads collaborator data for an object and performs validation based on properties
    /// </summary>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list of validation results based on property requirements</returns>
    public static Task<List<IModelValidationResult>> ValidateModelDependencies(object model)
    {
        //load collaborator data from the database
        return ExternalDependencyValidatorHelper.ValidateObjectDependencies(model);
    }

    /// <summary>
    /// Loads collaborator data for an object and performs validation based on properties
    /// </summary>
    /// <typeparam name="TModel">The model object to validate</typeparam>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list of validation results based on property requirements</returns>
    public static async Task<List<IModelValidationResult<TModel>>> ValidateModelDependencies<TModel>(TModel model)
    {
        //load collaborator data from the database
        return await ExternalDependencyValidatorHelper.ValidateDependencies(model);
    }

    /// <summary>
    /// Loads collaborator data for an object and validates complex custom rules only available on the type with custom validator functions registered <seealso cref="RegisterCustomValidator{TModel}(Func{TModel, Task{List{IModelValidationResult{TModel}}}})"/>
    /// </summary>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list of validation results based on custom code validation functions</returns>
    public static async Task<List<IModelValidationResult>> ValidateCustomRequirements(object model)
    {
        var results = new List<IModelValidationResult>();
        // Returning early avoids calling GetType on null.
        if (model is null) return results;//No need to try to load under these conditions
        var requirementValidators = GetCustomValidators(model.GetType());
        // Validators are awaited one at a time in registration order, so their results keep that
        // order.
        foreach (var validator in requirementValidators)
        {
            //this functions can return a mix of models and general requirements, load both, generics are meh
            results.AddRange(await validator(model));
        }
        return results;
    }

    /// <summary>
    /// Loads collaborator data for an object and validates complex custom rules only available on the type with custom validator functions registered <seealso cref="RegisterCustomValidator{TModel}(Func{TModel, Task{List{IModelValidationResult{TModel}}}})"/>
    /// </summary>
    /// <typeparam name="TModel">The model object to validate</typeparam>
    /// <param name="model">The model object to validate, it needs to be try cast from this object to the given type</param>
    /// <returns>Returns a list of validation results based on custom code validation functions</returns>
    public static async Task<List<IModelValidationResult<TModel>>> ValidateCustomRequirements<TModel>(TModel model)
    {
        var results = new List<IModelValidationResult<TModel>>();
        if (model is null) return results; //No need to try to load under these conditions

        var requirementValidators = GetCustomValidators(model.GetType());
        foreach (var validator in requirementValidators)
        {
            //this functions can return a mix of models and general requirements, load both, generics are meh
            results.AddRange(await ConvertValidationResults(model, validator));
        }

        return results;

        static async Task<List<IModelValidationResult<TModel>>> ConvertValidationResults(TModel model, Func<object, Task<List<IModelValidationResult>>> validator)
        {
            // Results are converted to the typed form only when the list is not already typed, so
            // an already typed list is passed through unchanged.
            var validationResults = await validator(model);
            //can't cast List<IModelValidationResult> to List<IModelValidationResult<TModel>>
            if (validationResults is List<IModelValidationResult<TModel>> validationModelResults)
                return validationModelResults;

            //Need to convert the results to their typed versions
            var results = new List<IModelValidationResult<TModel>>();
            foreach (var validationResult in validationResults)
            {
                // Each converted result gets the model attached, which the untyped result may not
                // carry.
                var converted = ModelValidationResult<TModel>.FromResult(validationResult);
                converted.Model = model;
                results.Add(converted);
            }
            return results;
        }
    }

    #endregion

    #region Runners

    /// <summary>
    /// Runs all validations across the data reads for the type provided
    /// </summary>
    /// <typeparam name="TModel">The model object to load all entities of from their registered <see cref="IDataReader{TModel}"/></typeparam>
    /// <returns>Returns a list of validation results from all validation function types configured for the model</returns>
    public static async Task<List<IModelValidationResult<TModel>>> RunValidations<TModel>()
        where TModel : class, IGloballyUnique
    {
        var serializationTypes = GetSerializationTypes(typeof(TModel));
        // Never true, since GetSerializationTypes never returns null; serializationTypes is also
        // unused in this method.
        if (serializationTypes is null)
            serializationTypes = new List<SerializationType>();
        var results = new List<IModelValidationResult<TModel>>();
        var reader = GetDataReader<TModel>();

        // A missing reader throws instead of returning an empty result, so an unconfigured type
        // cannot look like it passed every check.
        if (reader is null)
        {
            throw new InvalidOperationException($"No reader is defined for type: {typeof(TModel)}. Register the data reader using {nameof(ValidationRunner)}.{nameof(RegisterDataReader)}");
        }

        var modelWorkQueue = new List<Func<Task<List<IModelValidationResult<TModel>>>>>();
        var entities = await reader.GetAllAsync();
        foreach (var entity in entities)
        {
            // Work is queued as deferred functions so ParallelTaskRunner controls when each one
            // starts; the foreach variable is captured per iteration, so every lambda sees its own
            // entity.
            modelWorkQueue.Add(() => RunValidations(entity));
        }

        var parallelTaskRunner = new ParallelTaskRunner();
        var moduleResults = await parallelTaskRunner.GetResults(modelWorkQueue);
        moduleResults.ForEach(vr =>
        {
            // Results are appended in the order GetResults returns them, which may not be the
            // order of the entities.
            results.AddRange(vr);
        });

        return results;
    }

    /// <summary>
    /// Runs all validations across the data reads for the type provided
    /// </summary>
    /// <param name="objectType">The model object to load all entities of from their registered <see cref="IDataReader{TModel}"/></param>
    /// <returns>Returns a list of validation results from all validation function types configured for the model</returns>
    public static async Task<List<IModelValidationResult>> RunValidations(Type objectType)
    {
        var serializationTypes = GetSerializationTypes(objectType);
        if (serializationTypes is null)
            serializationTypes = new List<SerializationType>();
        var results = new List<IModelValidationResult>();
        var reader = GetDataObjectReader(objectType);

        if (reader is null)
        {
            // The message names the generic RegisterDataReader, which is the only registration
            // method this class offers.
            throw new InvalidOperationException($"No reader is defined for type: {objectType}. Register the data reader using {nameof(ValidationRunner)}.{nameof(RegisterDataReader)}");
        }

        var modelWorkQueue = new List<Func<Task<List<IModelValidationResult>>>>();
        var entities = await reader.GetAllObjectsAsync();
        foreach (var entity in entities)
        {
            // entity is typed object here, so this calls the object overload of RunValidations.
            modelWorkQueue.Add(() => RunValidations(entity));
        }

        var parallelTaskRunner = new ParallelTaskRunner();
        var moduleResults = await parallelTaskRunner.GetResults(modelWorkQueue);
        moduleResults.ForEach(vr =>
        {
            results.AddRange(vr);
        });

        return results;
    }

    /// <summary>
    /// Runs all validations across the given model registered validators
    /// </summary>
    /// <typeparam name="TModel">The model object reference for configured validator lookups</typeparam>
    /// <param name="model">The model to performed validations on</param>
    /// <returns>Returns a list of validation results from all validation function types configured for the model</returns>
    public static async Task<List<IModelValidationResult<TModel>>> RunValidations<TModel>(TModel model)
     where TModel : class, IGloballyUnique
    {
        var results = new List<IModelValidationResult<TModel>>();
        // A null model yields an empty list rather than an exception.
        if (model is null)
            return results;

        //inline, no parameters
        var inlineResult = ValidateModelInline(model);
        // A null inline result is skipped so the list never contains null entries.
        if (inlineResult != null)
            results.Add(inlineResult);

        //serialization tests, no parameters
        var serializationTypes = GetSerializationTypes(model.GetType());
        if (serializationTypes == null)
            serializationTypes = new List<SerializationType>();
        foreach (var serializationType in serializationTypes)
        {
            // Each registered format adds exactly one result, so N formats give N results.
            results.Add(ValidateModelSerialization(model, serializationType));
        }

        //load custom requirements
        var customRequirementsTask = ValidateCustomRequirements(model);
        //load collaborator data from the database
        results.AddRange(await ValidateModelDependencies(model));
        //run inline functions
        results.AddRange(ValidateModelInlineUsingFutureValidators(model));

        //check previously loaded data from the validators
        results.AddRange(await customRequirementsTask);

        // The custom requirements task is started before the dependency checks and awaited last,
        // so both run at the same time. Order: inline, serialization, dependencies, future
        // validators, custom.
        return results;
    }

    /// <summary>
    /// Runs all validations across the given model registered validators
    /// </summary>
    /// <param name="model">The model to performed validations on</param>
    /// <returns>Returns a list of validation results from all validation function types configured for the model</returns>
    public static async Task<List<IModelValidationResult>> RunValidations(object model)
    {
        var results = new List<IModelValidationResult>();
        if (model is null)
            return results;

        //inline, no parameters
        var inlineResult = ValidateModelInline(model);
        // A null inline result is skipped so the list never contains null entries.
        if (inlineResult != null)
            results.Add(inlineResult);

        //serialization tests, no parameters
        var serializationTypes = GetSerializationTypes(model.GetType());
        if (serializationTypes == null)
            serializationTypes = new List<SerializationType>();
        foreach (var serializationType in serializationTypes)
        {
            // Each registered format adds exactly one result, so N formats give N results.
            results.Add(ValidateModelSerialization(model, serializationType));
        }

        //load custom requirements
        var customRequirementsTask = ValidateCustomRequirements(model);
        //load collaborator data from the database
        results.AddRange(await ValidateModelDependencies(model));
        //run inline functions
        results.AddRange(ValidateModelInlineUsingFutureValidators(model));

        //check previously loaded data from the validators
        results.AddRange(await customRequirementsTask);

        // The custom requirements task is started before the dependency checks and awaited last,
        // so both run at the same time. Order: inline, serialization, dependencies, future
        // validators, custom.
        return results;
    }

    /// <summary>
    /// Runs all validations on the registered types, if any, on the static instance
    /// </summary>
    /// <returns>Returns a list of validation results from all validation function types configured for all model registered</returns>
    /// <remarks>Make sure to use <see cref="RegisterTypeToValidate(Type)"/> to register models so their validations can be run</remarks>
    public static async Task<List<IModelValidationResult>> RunAllValidations()
    {
        var results = new List<IModelValidationResult>();

        // A snapshot of TypesToValidate is taken under typesToValidateLock, so registrations made
        // meanwhile do not change the list being read.
        List<Type> typesToValidate;
        try
        {
            typesToValidateLock.Wait();
            typesToValidate = TypesToValidate.ToList();
        }
        finally
        {
            typesToValidateLock.Release();
        }
        var workQueue = typesToValidate.Select<Type, Func<Task<List<IModelValidationResult>>>>(m => () => RunValidations(m)).ToList();

        var parallelTaskRunner = new ParallelTaskRunner();
        // One failing type makes this await throw, following whatever ParallelTaskRunner does with
        // faults.
        var moduleResults = await parallelTaskRunner.GetResults(workQueue);
        moduleResults.ForEach(vr =>
        {
            results.AddRange(vr);
        });

        return results;
    }

    #endregion

    #region ResetAll

    /// <summary>
    /// Clears every registry, including the data readers; DataReaderStore.Clear does not call
    /// ClearCache on cached readers.
    /// </summary>
    internal static void ResetAll()
    {
        try
        {
            typesToValidateLock.Wait();
            TypesToValidate.Clear();
        }
        finally
        {
            typesToValidateLock.Release();
        }
        // Only the type list is cleared under the lock; the concurrent dictionaries are cleared
        // one by one, so another thread can see some registries cleared and others not.
        SerializationValidationTypes.Clear();
        FutureValidators.Clear();
        ObjectComparers.Clear();
        DataReaderStore.Clear();
        CustomValidators.Clear();
    }

    #endregion
}
