using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Newtonsoft.Json.Linq;

namespace Evvovel.Core.Data.Shared;

public static class JValueExtensions
{
    /// <summary>
    /// Represents the 'key' or 'path' of the element along with the value which occurs at that path
    /// </summary>
    /// <param name="jValue"></param>
    /// <returns></returns>
    public static KeyValuePair<string, string>? ToStringValuePair(this JValue jValue, string path, bool useBracketNotation = false)
    {
        if (jValue == null)
            return null;

        // Null values still yield their key so the parameter is sent empty.
        if (jValue.Value == null)
        {
            return useBracketNotation
                ? new(ConvertToBracketNotation(path) ?? string.Empty,
                    null)
                : new(path ?? string.Empty, null);
        }

        // Need to handle our DateTimeOffsets (or any other date/time) correctly, so handle those appropriately here
        string value = jValue.Type != JTokenType.Date
            ? jValue.ToString(CultureInfo.InvariantCulture)
            : jValue.ToString("o", CultureInfo.InvariantCulture);

        if (useBracketNotation)
        {
            return new(ConvertToBracketNotation(path) ?? string.Empty, value);
        }

        return new(path ?? string.Empty, value);
    }

    /// <summary>
    /// Turns "a.b.c" into "a[b][c]"; array indices already in the path, as in "a[0].b.c[1]", stay
    /// after their name: "a[0][b][c][1]".
    /// </summary>
    private static string ConvertToBracketNotation(string path)
    {
        if (path == null)
            return null;

        StringBuilder returnValue = new();

        var children = path.Split('.');

        for (int i = 0; i < children.Length; i++)
        {
            var child = children[i];

            // Starting element gets appended, not in brackets
            if (i == 0)
                returnValue.Append(child);
            else if (child.IndexOf('[') is var index and > 0)
                returnValue.Append($"[{child[..index]}]{child[index..]}");
            else
                returnValue.Append($"[{child}]");
        }

        return returnValue.ToString();
    }
}
