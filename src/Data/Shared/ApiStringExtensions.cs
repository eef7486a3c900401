/*
 * String helpers that turn content-type header text into ContentType objects, then compare their
 * media types or read an encoding from them, plus Base64 encoding of text.
 */
using System.Net.Mime;
using System.Text;

namespace Evvovel.Core.Data.Shared;

public static class ApiStringExtensions
{
    public static string EncodeToBase64(this string value, Encoding encoding = null)
    {
        // Without a given encoding, the text is turned into UTF-8 bytes before Base64.
        encoding = encoding ?? Encoding.UTF8;

        return System.Convert.ToBase64String(encoding.GetBytes(value));
    }

    public static bool HasSameMediaType(this string firstContentType, string secondContentType)
    {
        var firstType = firstContentType.ToContentType();
        var secondType = secondContentType.ToContentType();

        // A null or empty first string never matches, even when the second string is empty too.
        if (firstType == null)
            return false;

        return firstType.HasSameMediaType(secondType);
    }

    public static ContentType ToContentType(this string contentTypeString)
    {
        // Null or empty input yields null instead of reaching the ContentType constructor, which
        // throws on such input.
        if (string.IsNullOrEmpty(contentTypeString) == true)
            return null;

        return new(contentTypeString);
    }

    public static Encoding GetEncoding(this string contentTypeString)
    {
        var contentType = contentTypeString.ToContentType();

        if (contentType == null)
            return null;

        return contentType.GetEncoding();
    }
}
