/*
 * Checks that the ids held by a model's properties, where each property is marked with
 * EvvovelIdReferenceAttribute, point at objects that really exist. The ids come from a Guid or a
 * collection of Guids, and each one is looked up through a data reader that ValidationRunner
 * returns for the referenced type. Both public entry points hand off to ValidateModel; the generic
 * one then copies every result into a typed result. If no reader is registered for the referenced
 * type but a parent type is given, the id is searched for among the children of a parent object,
 * which is loaded by an id read from another property of the model. A missing reader, a property
 * of the wrong type, an id that is not found or an exception each adds one error result, and if
 * nothing failed a single valid result is returned, so the list is never empty.
 */
using System.Collections;
using System.Reflection;
using Core.Data.Shared.CustomValidators.Internals;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Validates external id references on an object. Just need to add the attribute <see cref="EvvovelIdReferenceAttribute"/> to the relevant properties and this will retrieve and check its existence.
/// Requires <see cref="ValidationRunner"/>.RegisterDataReader() to be called, otherwise cannot retrieve the dependencies
/// at runtime. The attribute <see cref="EvvovelIdReferenceAttribute"/> is used to specify the dependencies and validation errors will be returned for any that cannot be found.
/// </summary>
public static class ExternalDependencyValidatorHelper
{
    /// <summary>
    /// Will check all properties flagged with <see cref="EvvovelIdReferenceAttribute"/> on the model object to check that the objects represented
    /// by the ids referenced in that property actually exist. 
    /// </summary>
    /// <param name="ignorePotentialFalsePositives">If true, will make assumptions for things like the root id and created by.</param>
    public static Task<List<IModelValidationResult>> ValidateObjectDependencies(object model, bool ignorePotentialFalsePositives = true)
    {
        // Returns the untyped results unchanged, so even a null model, or one with no flagged
        // properties, gives one valid result.
        return ValidateModel(model, ignorePotentialFalsePositives);
    }

    /// <summary>
    /// Will check all properties flagged with <see cref="EvvovelIdReferenceAttribute"/> on the model object to check that the objects represented
    /// by the ids referenced in that property actually exist. 
    /// </summary>
    /// <param name="ignorePotentialFalsePositives">If true, will make assumptions for things like the root id and created by.</param>
    public static async Task<List<IModelValidationResult<TModel>>> ValidateDependencies<TModel>(TModel model, bool ignorePotentialFalsePositives = true)
    {
        var results = await ValidateModel(model, ignorePotentialFalsePositives);
        // Each result is copied through FromResult, and its ModelObject setter throws
        // ArgumentException if a result holds a non-null model that is not a TModel.
        return results.Select(m => (IModelValidationResult<TModel>)ModelValidationResult<TModel>.FromResult(m)).ToList();
    }

    private static List<PropertyInfo> GetRefernceProperties(Type type)
    {
        // The parameterless GetProperties overload only returns public properties, so a flagged
        // non-public property is never checked.
        return type.GetProperties()
            .Where(m => m.GetCustomAttributes<EvvovelIdReferenceAttribute>().Any())
            .ToList();
    }
    /// <summary>
    /// Gets the results as to whether the model is valid
    /// </summary>
    private static async Task<List<IModelValidationResult>> ValidateModel(object? model, bool ignorePotentialFalsePositives)
    {
        var results = new List<IModelValidationResult>();

        if (model != null)
        {
            // The runtime type is used, so flagged properties declared on a derived class are
            // included even when the model is passed as a base type.
            var modelLevelFlaggedProperties = GetRefernceProperties(model.GetType());
            foreach (var property in modelLevelFlaggedProperties)
            {
                var list = property.GetCustomAttributes<EvvovelIdReferenceAttribute>();
                // A property may carry several attributes, and each one is checked on its own with
                // its own reader, so one property can add an error for each attribute.
                foreach (EvvovelIdReferenceAttribute attribute in list)
                {
                    // When a reader is found for ReferenceType, any parent settings on the
                    // attribute are ignored and the direct lookup below is used.
                    var retriever = ValidationRunner.GetDataObjectReader(attribute.ReferenceType);
                    if (retriever == null && attribute.ReferenceTypeParent != null)
                    {
                        retriever = ValidationRunner.GetDataObjectReader(attribute.ReferenceTypeParent);
                        if (retriever == null)
                        {
                            // Nothing is checked for this attribute: the single error stands for
                            // all of its ids.
                            AddError($"Unable to check external id reference, unable to find data reader for type: {attribute.ReferenceTypeParent.FullName} Register the data reader using {nameof(ValidationRunner)}.{nameof(ValidationRunner.RegisterDataReader)}", ref model, ref results);
                        }
                        else
                        {
                            try
                            {
                                var tuple = GetPropertyReferenceIds(property, model);
                                var ids = tuple.Item1;
                                var error = tuple.Item2;
                                // An error from reading the ids means none of the ids collected so
                                // far are checked; continue moves on to the property's next
                                // attribute.
                                if (!String.IsNullOrEmpty(error))
                                {
                                    AddError(error, ref model, ref results);
                                    continue;
                                }
                                else
                                {
                                    foreach (var idValue in ids)
                                    {
                                        // With AllowDefaultId, Guid.Empty means "no reference" and
                                        // is skipped instead of being looked up.
                                        if (attribute.AllowDefaultId && idValue == Guid.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            // The parent id is read again for every child id, and
                                            // the parent is loaded again each time. The cast
                                            // throws if the named property is missing or is not a
                                            // Guid, and the catch below turns that into an error.
                                            var objectId = (Guid)model.GetType().GetProperty(attribute.ParentIdPropertyName).GetValue(model);
                                            var parentValue = await retriever.GetObjectAsync(objectId);
                                            // The child collection is read by reflection, using
                                            // the property named ChildPropertyName on the parent
                                            // type.
                                            var childValue = attribute.ReferenceTypeParent.GetProperty(attribute.ChildPropertyName).GetValue(parentValue);

                                            var childFound = false;
                                            // If the child value is not enumerable, childFound
                                            // stays false and the id is reported as not found.
                                            if (childValue is IEnumerable enumerable)
                                            {
                                                var enumerator = enumerable.GetEnumerator();
                                                while(!childFound && enumerator.MoveNext())
                                                {
                                                    // Children are matched by their IGloballyUnique Id,
                                                    // and the loop stops at the first match; children
                                                    // that do not implement that interface never match.
                                                    if(enumerator.Current is IGloballyUnique globalObject && globalObject.Id == idValue)
                                                    {
                                                        childFound = true;
                                                    }
                                                }
                                            }

                                            if (!childFound)
                                            {
                                                AddError($"Unable to find the external id reference for {property.Name} using id {idValue} by looking at the object referenced by {attribute.ParentIdPropertyName} and checking its child property {attribute.ChildPropertyName}", ref model, ref results);
                                            }
                                        }
                                    }
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // One exception ends the checks for this attribute, so any ids not
                                // yet checked are skipped, and only the exception message is kept.
                                AddError("Unable to check external id reference due to exception: " + ex.Message, ref model, ref results);
                            }
                        }
                    }
                    else if (retriever == null)
                    {
                        // No reader exists for ReferenceType and no parent type is given, so the
                        // reference cannot be checked at all.
                        AddError($"Unable to check external id reference, unable to find data reader for type: {attribute.ReferenceType.FullName} Register the data reader using {nameof(ValidationRunner)}.{nameof(ValidationRunner.RegisterDataReader)}", ref model, ref results);
                    }
                    else
                    {
                        try
                        {
                            var tuple = GetPropertyReferenceIds(property, model);
                            var ids = tuple.Item1;
                            var error = tuple.Item2;
                            if (!String.IsNullOrEmpty(error))
                            {
                                AddError(error, ref model, ref results);
                                continue;
                            }
                            else
                            {
                                foreach (var idValue in ids)
                                {
                                    // With AllowDefaultId, Guid.Empty is skipped here too.
                                    if (attribute.AllowDefaultId && idValue == Guid.Empty)
                                    {
                                        continue;
                                    }
                                    var isPotentialFalsePositive = false;
                                    // These exemptions only apply when
                                    // ignorePotentialFalsePositives is true; with false, every id
                                    // is looked up.
                                    if (ignorePotentialFalsePositives)
                                    {
                                        // The root Guid is skipped outright when it is used as a
                                        // BusinessEntity or SFUser reference.
                                        if (idValue == Evvovel.Core.Globals.Constants.General.RootGuid)
                                        {
                                            if (attribute.ReferenceType == typeof(BusinessEntity) || attribute.ReferenceType == typeof(SFUser))
                                            {
                                                isPotentialFalsePositive = true;
                                                continue;
                                            }
                                        }
                                        // A property named CreatedBy that refers to SFUser is
                                        // never looked up, whatever id it holds. For example,
                                        // CreatedBy holding any non-root Guid is still accepted
                                        // without a read.
                                        if (attribute.ReferenceType == typeof(SFUser))
                                        {
                                            if (property.Name == "CreatedBy")
                                            {
                                                isPotentialFalsePositive = true;
                                            }
                                        }
                                        else if(model.GetType() == typeof(SFUser))
                                        {
                                            if(property.Name == "LoginMethodChangedInviteId")
                                            {
                                                isPotentialFalsePositive = true;
                                            }
                                        }
                                    }
                                    
                                    if (!isPotentialFalsePositive)
                                    {
                                        var value = await retriever.GetObjectAsync(idValue);
                                        // The reader returning null is taken to mean the object
                                        // does not exist.
                                        if (value == null)
                                        {
                                            AddError($"Unable to find the external id reference for {property.Name} using id {idValue}", ref model, ref results);
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                        catch(Exception ex)
                        {
                            AddError("Unable to check external id reference due to exception: " + ex.Message, ref model, ref results);
                        }
                    }
                }
            }
        }
        // A valid result is added only when no error was recorded, so valid and error results
        // never appear together.
        if (!results.Any())
        {
            var validModelResultObject = ModelValidationResultHelper.InitiateResult(model, ValidationResultType.ExternalDependency);
            validModelResultObject.IsValid = true;
            validModelResultObject.ResultSeverity = ValidationResultSeverity.None;
            results.Add(validModelResultObject);
        }
        return results;
    }

    /// <summary>
    /// Returns the ids that were read, plus an error message that is empty when every value was a
    /// Guid.
    /// </summary>
    private static Tuple<List<Guid>, string> GetPropertyReferenceIds(PropertyInfo property, object model)
    {
        List<Guid> results = new List<Guid>();
        string error = string.Empty;
        var value = property.GetValue(model);
        // A null value, including an unset Guid?, matches neither branch and gets the type error
        // at the end.
        if (value is Guid guidValue)
        {
            results.Add(guidValue);
        }
        else if (value is IEnumerable enumerable)
        {
            var enumerator = enumerable.GetEnumerator();
            while(enumerator.MoveNext())
            {
                var element = enumerator.Current;
                // A value that is not a Guid sets the error but the loop keeps going, so only the
                // last bad element is named in the message. For example, a string property is
                // enumerable, but its chars are not Guids, so it fails here.
                if (element is Guid elementGuid)
                {
                    results.Add(elementGuid);
                }
                else
                {
                    error = $"Unable to check external id reference, Found enumerable, but a value in the enumerable is not a GUID. Value found is {element}";
                }
            }
        }
        else
        {
            error = "Unable to check external id reference, Only properties of Guid or IEnumerable<Guid> are allowed to be external reference properties";
        }

        return new Tuple<List<Guid>, string>(results, error);
    }


    /// <summary>
    /// Builds an invalid result with Error severity and the given message for the model, and adds
    /// it to the shared list.
    /// </summary>
    private static void AddError(string message, ref object? model, ref List<IModelValidationResult> results)
    {
        var invalidResult = ModelValidationResultHelper.InitiateResult(model, ValidationResultType.ExternalDependency);
        invalidResult.IsValid = false;
        invalidResult.ResultSeverity = ValidationResultSeverity.Error;
        invalidResult.Message = message;
        results.Add(invalidResult);
    }
}
