using System;
using System.Net.Mime;
using System.Text;

namespace Evvovel.Core.Data.Shared;

public static class ContentTypeExtensions
{
    /// <summary>
    /// Two missing media types count as equal; one missing and one present do not.
    /// </summary>
    public static bool HasSameMediaType(this ContentType firstContentType, ContentType secondContentType)
    {
        // Oddly case-sensitive, need to compare this way
        if (string.Equals(firstContentType?.MediaType, secondContentType?.MediaType, StringComparison.OrdinalIgnoreCase) == true)
            return true;

        // Special case for this property, if it is null return true
        if (string.IsNullOrEmpty(firstContentType?.MediaType) == true)
        {
            if (string.IsNullOrEmpty(secondContentType?.MediaType) == true)
                return true;
        }

        return false;
    }

    /// <summary>
    /// This will return either the encoding parsed from the detected charset (if it exists), otherwise
    /// for known content types we can supply the default encoding, otherwise return null and we don't know what to do.
    /// </summary>
    /// <param name="contentType"></param>
    /// <returns></returns>
    public static Encoding GetEncoding(this ContentType contentType)
    {
        // JSON without a charset defaults to UTF-8, e.g. "application/json" gives UTF8 and
        // "application/json; charset=utf-16" gives UTF-16.
        if ("application/json".HasSameMediaType(contentType?.MediaType) == true)
        {
            // Should use UTF8 as default for this encoding type if it wasn't defined
            if (string.IsNullOrEmpty(contentType?.CharSet) == true)
                return Encoding.UTF8;
        }

        // Get it from the remote content type, if that existed
        if (contentType?.CharSet != null)
        {
            // Throws for a charset name the runtime does not recognise.
            return Encoding.GetEncoding(contentType.CharSet);
        }

        return null;
    }
}
