using System.Collections.Generic;

namespace Evvovel.Core.Helpers
{
    /// <summary>
    /// Helpers for strings
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Replaces each key found in the text with its value; a null value counts as empty.
        /// </summary>
        public static string ApplySubstitutionVariables(string text, Dictionary<string, string> substitutions)
        {
            foreach (var substitution in substitutions)
                text = text.Replace(substitution.Key, substitution.Value ?? string.Empty);
            return text;
        }

        /// <summary>
        /// The last characters of the text, the whole text when shorter, null for null.
        /// </summary>
        public static string? GetLast(this string? text, int length)
        {
            if (text == null || text.Length <= length)
                return text;
            return text.Substring(text.Length - length);
        }
    }
}
