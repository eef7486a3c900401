using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evvovel.Core.Data.Shared;

public static class ApiObjectExtensions
{
    /// <summary>
    /// This function is used to convert an object to simple key value pairs, where the properties (and recursively, their values) are
    /// serialized into the path to the property as it's key, and the value will be the value stored at that property. It doesn't try to
    /// store nested objects in a single property (besides the code to take object to strings), and instead just expands this out to the individual property name (path).
    /// 
    /// NOTE: you can only use properties whose value is easily serializable to a string (i.e. enums, functions, nullable) will get handled, but complex objects
    /// are not handled in a generic way.
    /// </summary>
    /// <param name="model"></param>
    /// <param name="serializerSettings"></param>
    /// <param name="useBracketNotation"></param>
    /// <returns></returns>
    public static Dictionary<string, string> SerializeToDictionary(this object model, JsonSerializerSettings serializerSettings = null,
        bool useBracketNotation = false)
    {
        /*
         * This was implemented as a top-down recursive routine rather than being simpler bottom-up because the JToken structure
         * doesn't seem to have an easy way to get the 'roots' of the JSON, just the leaf nodes. You have to go node::parent::parent to get to the root,
         * and you can't ask the node for its properties.
         */
        if (model == null)
        {
            return [];
        }

        // If it's already a JToken, just go with that, otherwise convert into the provided JSON serializer settings
        JToken jToken = model as JToken;

        // Non-JToken models are converted using the caller's settings, which control names, null
        // handling and enum format.
        if (jToken == null)
        {
            JsonSerializer jsonSerializer = JsonSerializer.Create(serializerSettings);

            jToken = JToken.FromObject(model, jsonSerializer);
        }

        // Objects and arrays recurse over their children; property children recurse into their
        // values, so keys come from each leaf's full Path, e.g. "a.b" or "list[0]".
        if (jToken.HasValues == true)
        {
            // Then it can represent nested objects, this now seems to return a single value per key, instead of an enumerable.
            // So it 'seems' it returns the unique list already? Not sure how it resolves dictionary errors that result with other
            // containers, but as long as this continues to behave this way in the future we are fine.
            Dictionary<string, string> returnValue = [];

            var children = jToken.Children().ToList();

            foreach (JToken child in children)
            {
                var childAttributes = child.SerializeToDictionary(serializerSettings, useBracketNotation);

                if (childAttributes != null && childAttributes.Any() == true)
                {
                    // ToDictionary throws on a duplicate key; keys come from unique JSON paths, so
                    // duplicates are not expected.
                    returnValue = returnValue.Concat(childAttributes).ToDictionary(k => k.Key, v => v.Value);
                }
            }

            return returnValue;
        }
        else if (jToken is JValue jValue)
        {
            // This means we are at a leaf property (which has a value assocated with it) so just return
            // this JObject's path to its value
            var keyValuePair = jValue.ToStringValuePair(jValue.Path, useBracketNotation);

            // A JValue always gives a pair here; a null value yields a key with a null value.
            if (keyValuePair != null)
            {
                var returnValue = new Dictionary<string, string>
                {
                    { keyValuePair.Value.Key, keyValuePair.Value.Value },
                };

                return returnValue;
            }
        }

        // Empty objects, empty arrays and non-value leaves give no entries.
        return [];
    }

    /// <summary>
    /// This function converts an object into a URL query string, allowing for encoding of the values inside the
    /// 
    /// ?key1=value1&key2=value2 format.
    /// 
    /// This allows for flattened values to be passed (i.e. nested expressed as objectName.nestedPropertyName)
    /// 
    /// WARNING: Mutli-element type queries ARE NOT supported by this method.
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public static string CreateQueryString(this object model, bool urlEncodeValue = true)
    {
        // Default serializer settings only, with dot notation; nested members come out as
        // "parent.child" keys.
        var propertyNameValuePairs = model.SerializeToDictionary();

        var queryStringParameters = new StringBuilder();

        // Empty model gives an empty string, not "?".
        if (propertyNameValuePairs.Any() == true)
        {
            // For proper query string format it should start with the ?
            bool isFirstElement = true;

            foreach (var element in propertyNameValuePairs)
            {
                if (isFirstElement == true)
                {
                    queryStringParameters.Append("?");
                }
                else
                {
                    queryStringParameters.Append("&");
                }

                if (urlEncodeValue == true)
                {
                    // Only values are encoded; keys go out as is.
                    queryStringParameters.Append($"{element.Key}={HttpUtility.UrlEncode(element.Value)}");
                }
                else
                {
                    queryStringParameters.Append($"{element.Key}={element.Value}");
                }

                isFirstElement = false;
            }
        }

        return queryStringParameters.ToString();
    }
}
