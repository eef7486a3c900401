/*
 * Groups a localization key with its per-language values and adds extension methods over such
 * groups. One turns a list of groups into a key-to-values dictionary, and others look up text by
 * language. A lookup falls back from the requested language to a fallback language, English by
 * default, and returns null when neither is found. A missing dictionary or key gives an empty
 * result rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract, EvvovelEFDataType]
    public class LocalizationKeyValues : TablePrerequisite, IDescribed
    {
        [DataMember]
        public string? Key { get; set; }
        [DataMember]
        public string? Description { get; set; }

        [DataMember]
        public List<LocalizationValue> Values { get; set; } = new List<LocalizationValue>();

    }

    public static class LocalizationLookoupExtensions
    {
        public static Dictionary<string, List<LocalizationValue>> ToDictionary(this List<LocalizationKeyValues> values)
        {
            var lookup = new Dictionary<string, List<LocalizationValue>>();
            // A null input list gives an empty dictionary. Dictionary.Add throws when two groups
            // share a Key or when a Key is null, so keys must be unique and present.
            foreach (var val in values ?? new List<LocalizationKeyValues>())
            {
                lookup.Add(val.Key, val.Values ?? new List<LocalizationValue>());
            }

            return lookup;
        }

        public static string? GetLocalizedValue(this Dictionary<string, List<LocalizationValue>>? lookup,
            string key,
            LocalizationLanguageCode localizationCode,
            LocalizationLanguageCode fallbackLocalization = LocalizationLanguageCode.English)
        {
            // Returns only the text. For example, with French and English values under one key, a
            // request for Spanish returns the English value, and with neither present the result
            // is null.
            return lookup.GetLocalizationValue(key, localizationCode, fallbackLocalization)?.Value;
        }

        public static LocalizationValue? GetLocalizationValue(this Dictionary<string, List<LocalizationValue>>? lookup,
            string key,
            LocalizationLanguageCode localizationCode,
            LocalizationLanguageCode fallbackLocalization = LocalizationLanguageCode.English)
        {
            var values = lookup.GetLocalizationValues(key);

            // If several values share a language code, the first one in the list wins.
            var ret = values?.FirstOrDefault(m => m.LocalizationCode == localizationCode);
            if (ret == null)
            {
                ret = values?.FirstOrDefault(m => m.LocalizationCode == fallbackLocalization);
            }

            return ret;
        }

        public static List<LocalizationValue> GetLocalizationValues(this Dictionary<string, List<LocalizationValue>>? lookup,
            string key)
        {
            if (lookup == null) return new List<LocalizationValue>();

            if (lookup.TryGetValue(key, out var values))
            {
                return values ?? new List<LocalizationValue>();
            }

            return new List<LocalizationValue>();
        }
    }
}
