using System.Collections.Generic;
using System.Linq;
using System;
using System.Reflection;

namespace Evvovel.Core.Data.Shared;

public class HostingHelpers
{
    /// <summary>
    /// This method takes in a set of incoming properties that were decomposed from URL encoded properties
    /// and converts them into an object 
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <param name="propertyValues"></param>
    /// <returns></returns>
    public static TModel DeserializeFromUrlEncodedProperties<TModel>(IDictionary<string, string> propertyValues)
    {
        // TModel needs a public parameterless constructor.
        TModel returnValue = Activator.CreateInstance<TModel>();

        // Deferred query: attributes are read again for each incoming key.
        var properties = typeof(TModel).GetProperties()
            .Select(m => new PropertyInfoWithNameAttributes(m));

        // Since this gets called once per API endpoint, we needed to make a performance improvement
        // We moved some computations out of here, like getting the object type properties. 
        foreach (var propertyValue in propertyValues)
        {
            if (propertyValue.Value == null)
                // If we didn't have a value for the parameter just skip it, because we may have default value set.
                continue;

            // Check all of our different properties to see if we can match (also need to check attribute flavors too) to be able to match on the
            // name we are passed. We wouldn't know from telvirix perspective one way or other where our incoming parameter should match up to.
            var property = properties.FirstOrDefault(m => m.SystemTextName == propertyValue.Key || m.SystemRuntimeName == propertyValue.Key || m.NewtonsoftName == propertyValue.Key);

            // Unknown keys throw instead of being ignored; matching is case-sensitive and only on
            // attribute names, so a property with no name attribute can never be set.
            if (property == null)
                throw new InvalidOperationException("Unable to determine property for name: " + propertyValue.Key);

            var propertyType = property.Property.PropertyType;

            // Really need to use JSON deserialization to support our various types, though it's lame that we have to serialize
            // the string value even though it's not yet a string
            var objectValue = Newtonsoft.Json.JsonConvert.DeserializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(propertyValue.Value), propertyType);

            property.Property.SetValue(returnValue, objectValue);
        }

        return returnValue;
    }
}

public class PropertyInfoWithNameAttributes
{
    public PropertyInfoWithNameAttributes(PropertyInfo property)
    {
        Property = property;
        // Names are cross-wired: SystemRuntimeName holds the JsonPropertyName attribute and
        // SystemTextName the DataMember name; lookups test both, so the order does not matter for
        // matching.
        SystemRuntimeName = property?.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>()?.Name;
        SystemTextName = property?.GetCustomAttribute<System.Runtime.Serialization.DataMemberAttribute>()?.Name;
        NewtonsoftName = property?.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>()?.PropertyName;
    }

    public PropertyInfo Property
    {
        get;
        set;
    }

    public string SystemTextName
    {
        get;
        set;
    }

    public string SystemRuntimeName
    {
        get;
        set;
    }

    public string NewtonsoftName
    {
        get;
        set;
    }
}
