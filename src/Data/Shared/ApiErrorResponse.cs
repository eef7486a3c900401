/*
 * Holds an error message read from or written to JSON under the key "error".
 */
using System.Text.Json.Serialization;

namespace Evvovel.Core.Data.Shared;

internal class ApiErrorResponse
{
    [JsonPropertyName("error")]
    public string Error
    {
        get;
        set;
    }
}
