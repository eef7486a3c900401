/*
 * Serializes objects to indented JSON and reads them back, writing and accepting $type names where
 * a value's type differs from the declared one. Incoming type names are resolved through
 * LibraryTypesBinder. When a name cannot be resolved or is refused, both deserializers retry the
 * same text with type names turned off. The class also wraps values as JSON HTTP content and
 * checks whether text parses as a JSON object or array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Net.Http;

namespace Evvovel.Core.Helpers
{
    /// <summary>
    /// Helper for json serialization
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Creates an http content object of Json
        /// </summary>
        /// <typeparam name="T">The type of the content to wrap</typeparam>
        /// <param name="content">An instance of the content</param>
        /// <returns>The content with the Json content type in place</returns>
        public static HttpContent CreateHttpContentJson<T>(this T content)
        {
            // Returns null when content is null, as CreateHttpStringContent does.
            return HttpContentHelpers.CreateHttpStringContent(content, Evvovel.Core.Data.Shared.SerializationType.Json);
        }

        /// <summary>
        /// Null text gives default(T), for example 0 for int. Dates are read as UTC.
        /// </summary>
        public static T? DeserializeFromJson<T>(this string txt)
        {
            if (txt == null)
            {
                return default(T);
            }

            JsonSerializerSettings jsonSettings = new JsonSerializerSettings()
            {
                TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                SerializationBinder = LibraryTypesBinder.Instance,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            };

            try
            {
                return JsonConvert.DeserializeObject<T>(txt, jsonSettings);
            }
            catch (Newtonsoft.Json.JsonSerializationException err)
            {
                // Newtonsoft reports an unresolvable or refused $type with this message, so only
                // that case is retried; other serialization errors propagate.
                if (err.Message != null && err.Message.StartsWith("Error resolving type specified in JSON", StringComparison.OrdinalIgnoreCase))
                {
                    jsonSettings = new JsonSerializerSettings()
                    {
                        TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                        DateTimeZoneHandling = DateTimeZoneHandling.Utc
                    };

                    // With TypeNameHandling.None, the $type entries are not used to pick types,
                    // and values are built from the declared type T.
                    return JsonConvert.DeserializeObject<T>(txt, jsonSettings);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the generic overload, but the target type is passed at run
        /// time, and null text gives null. SetProperties calls this with each property's type.
        /// </summary>
        public static object? DeserializeFromJson(this string txt, Type objectType)
        {
            if (txt == null)
            {
                return null;
            }


            var jsonSettings = new JsonSerializerSettings()
            {
                TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                SerializationBinder = LibraryTypesBinder.Instance,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            };

            try
            {
                return JsonConvert.DeserializeObject(txt, objectType, jsonSettings);
            }
            catch (Newtonsoft.Json.JsonSerializationException err)
            {
                if (err.Message != null && err.Message.StartsWith("Error resolving type specified in JSON", StringComparison.OrdinalIgnoreCase))
                {
                    jsonSettings = new JsonSerializerSettings()
                    {
                        TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                        DateTimeZoneHandling = DateTimeZoneHandling.Utc
                    };

                    return JsonConvert.DeserializeObject(txt, objectType, jsonSettings);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Binds the type names that JSON carries only to this library's types, and to the system's
        /// objects, strings, value types and generic collections built from them; any other name
        /// fails to resolve, and the callers above then read the text without type names.
        /// </summary>
        private sealed class LibraryTypesBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// One shared instance is used by both deserializers.
            /// </summary>
            public static readonly LibraryTypesBinder Instance = new();

            public override Type BindToType(string? assemblyName, string typeName)
            {
                // The base binder resolves the name first, and the allow check then runs on the
                // resolved type.
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException($"Type {typeName} is not allowed in JSON");
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generic types also need each type
            /// argument to be allowed. For example, List&lt;int&gt; and int? pass, since
            /// List&lt;&gt; lives in System.Collections.Generic and Nullable&lt;&gt; and int are
            /// System value types. List&lt;Uri&gt; fails because Uri is a class outside this
            /// assembly.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType()!);
                }
                bool allowedType = type.Assembly == typeof(JsonHelper).Assembly || type == typeof(string) || type == typeof(object) || type.IsEnum
                    || (type.IsValueType && type.Namespace == "System")
                    || (type.IsGenericType && type.Namespace == "System.Collections.Generic");
                return allowedType && type.GetGenericArguments().All(IsAllowed);
            }
        }

        /// <summary>
        /// ReferenceLoopHandling.Ignore skips members that would loop back to an object being
        /// written, instead of throwing. A null objectType serializes by the runtime type of obj.
        /// </summary>
        public static string SerializeToJson(this object obj, Type? objectType = null)
        {
            var jsonSettings = new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            };

            return JsonConvert.SerializeObject(obj, objectType, Newtonsoft.Json.Formatting.Indented, jsonSettings);
        }

        /// <summary>
        /// Only text that starts and ends with braces or brackets after trimming is parsed, so "42"
        /// or "true" give false even though they are valid JSON tokens. Any parse exception also
        /// gives false.
        /// </summary>
        public static bool IsValidJson(this string strInput)
        {
            strInput = strInput.Trim();
            if ((strInput.StartsWith("{") && strInput.EndsWith("}")) || // For object
                (strInput.StartsWith("[") && strInput.EndsWith("]")) ) // For array
            {
                try
                {
                    JToken.Parse(strInput);
                    return true;
                }
                catch (JsonReaderException)
                {
                    //Exception in parsing json
                    return false;
                }
                catch (Exception) //some other exception
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
