using Core.Data.Shared.CustomValidators.Internals;
using Evvovel.Core.Helpers;
using FluentAssertions;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This class provides support for validating the model can be serialized to xml and json without losing or changing of properties.
/// </summary>
public static class SerializationValidationHelper
{
    /// <summary>
    /// Validates the <see cref="model"/> object can be serialized using the mechanism indicated by the <see cref="serializationType"/>
    /// and that afterwards the object is still the same.
    /// </summary>
    /// <param name="model">The Model to be checked against</param>
    /// <param name="serializationType">The type of serialization to use in serializing the object</param>
    /// <param name="objectComparer">
    /// If set, the object comparison is done through this function, the first parameter is the expected/original model, the second is the
    /// one after serialization. The return value should be the first model value causing an inequality, if any.
    /// If this function is not set, comparison is done using <see cref="FluentAssertions.Extensions.ObjectAssertions.BeEquivalentTo{object}(FluentAssertions.Extensions.ObjectAssertions, object, Func{FluentAssertions.Equivalency.EquivalencyAssertionOptions{object}, FluentAssertions.Equivalency.EquivalencyAssertionOptions{object}}, Func{FluentAssertions.Data.Partition?, bool}, object[])"/>
    /// </param>
    public static IModelValidationResult ValidateObject(object model, SerializationType serializationType, Func<object, object, string>? objectComparer = null)
    {
        var result = ModelValidationResultHelper.InitiateResult(model, ValidationResultType.Serialization);
        // A null model is treated as valid, since there is nothing to round-trip.
        if(model == null)
        {
            result.IsValid = true;
            return result;
        }
        try
        {
            object? newModel = null;
            // Unknown means the data-contract XML round-trip.
            if (serializationType == SerializationType.Unknown || serializationType == SerializationType.DataContractXml)
            {
                var xml = XMLHelper.SerializeToDataContractXML(model);
                newModel = XMLHelper.DeserializeDataContractXML(xml, model.GetType());
            }
            else if (serializationType == SerializationType.Xml)
            {
                var xml = XMLHelper.SerializeToGenericXML(model);
                newModel = XMLHelper.DeserializeGenericXML(xml, model.GetType());
            }
            else if (serializationType == SerializationType.Json)
            {
                var json = JsonHelper.SerializeToJson(model);
                newModel = JsonHelper.DeserializeFromJson(json, model.GetType());
            }
            // An unknown serializationType leaves newModel null, so the comparison sees null
            // against the original and fails.
            result.IsValid = PerformComparison(result, model, newModel, objectComparer, serializationType);
        }
        catch(Exception ex)
        {
            result.IsValid = false;
            result.Message = $"Exception occurred during serialization process using {serializationType} {ex.Message}";
        }
        // Severity is set last so it follows IsValid on both the success and the exception path.
        result.ResultSeverity = (result.IsValid ? ValidationResultSeverity.None : ValidationResultSeverity.Error);
        return result;
    }

    /// <summary>
    /// Validates the <see cref="model"/> object can be serialized using the mechanism indicated by the <see cref="serializationType"/>
    /// and that afterwards the object is still the same.
    /// </summary>
    /// <param name="model">The Model to be checked against</param>
    /// <param name="serializationType">The type of serialization to use in serializing the object</param>
    /// <param name="objectComparer">
    /// If set, the object comparison is done through this function, the first parameter is the expected/original model, the second is the
    /// one after serialization. The return value should be the first model value causing an inequality, if any.
    /// If this function is not set, comparison is done using <see cref="FluentAssertions.Extensions.ObjectAssertions.BeEquivalentTo{object}(FluentAssertions.Extensions.ObjectAssertions, object, Func{FluentAssertions.Equivalency.EquivalencyAssertionOptions{object}, FluentAssertions.Equivalency.EquivalencyAssertionOptions{object}}, Func{FluentAssertions.Data.Partition?, bool}, object[])"/>
    /// </param>
    public static IModelValidationResult<TModel> Validate<TModel>(TModel model, SerializationType serializationType, Func<object, object, string>? objectComparer = null)
        where TModel : class
    {
        var result = ModelValidationResultHelper.InitiateResult<TModel>(model, ValidationResultType.Serialization);
        if (model == null)
        {
            result.IsValid = true;
            return result;
        }
        try
        {
            TModel? newModel = default;
            if (serializationType == SerializationType.Unknown || serializationType == SerializationType.DataContractXml)
            {
                var xml = XMLHelper.SerializeToDataContractXML(model);
                newModel = XMLHelper.DeserializeDataContractXML<TModel>(xml);
            }
            else if (serializationType == SerializationType.Xml)
            {
                var xml = XMLHelper.SerializeToGenericXML(model);
                newModel = XMLHelper.DeserializeGenericXML<TModel>(xml);
            }
            else if (serializationType == SerializationType.Json)
            {
                var json = JsonHelper.SerializeToJson(model);
                newModel = JsonHelper.DeserializeFromJson<TModel>(json);
            }
            result.IsValid = PerformComparison(result, model, newModel, objectComparer, serializationType);
        }
        catch (Exception ex)
        {
            result.IsValid = false;
            result.Message = $"Exception occurred during serialization process using {serializationType} {ex.Message}";
        }
        result.ResultSeverity = (result.IsValid ? ValidationResultSeverity.None : ValidationResultSeverity.Error);
        return result;
    }

    private static bool PerformComparison(IModelValidationResult result, object expected, object actual, Func<object, object, string>? objectComparer, SerializationType serializationType)
    {
        try
        {
            // A custom comparer replaces the equivalency check entirely; a null or empty return
            // means the models are equal.
            if (objectComparer != null)
            {
                var comparisonResult = objectComparer(expected, actual);
                if(!String.IsNullOrEmpty(comparisonResult))
                {
                    result.IsValid = false;
                    result.Message = $"Serialization process using {serializationType} resulted in changes in the object {comparisonResult}";
                }
                else
                {
                    result.IsValid = true;
                }
                return result.IsValid;
            }
            // ExtensionData is excluded at every level because it holds unknown data-contract
            // members that need not match after a round-trip; runtime types are compared so that
            // derived members are checked too.
            if(expected is BusinessEntity businessEntity)
            {
                actual.Should().BeEquivalentTo(businessEntity, options => options.Excluding(m => m.Name == nameof(IExtensibleDataObject.ExtensionData)).RespectingRuntimeTypes());
            }
            else if(expected is System.Runtime.Serialization.IExtensibleDataObject dataObject)
            {
                actual.Should().BeEquivalentTo(dataObject, options => options.Excluding(m => m.Name == nameof(IExtensibleDataObject.ExtensionData)).RespectingRuntimeTypes());
            }
            else
            {
                // BeEquivalentTo throws on the first difference, and the catch below turns the
                // exception message into the result message.
                actual.Should().BeEquivalentTo(expected, options => options.Excluding(m => m.Name == nameof(IExtensibleDataObject.ExtensionData)));
            }
            return true;
        }
        catch (Exception ex)
        {
            result.IsValid = false;
            result.Message = $"Serialization process using {serializationType} resulted in changes in the object {ex.Message}";
            return false;
        }
    }
}
