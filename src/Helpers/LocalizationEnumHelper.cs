/*
 * Maps each LocalizationLanguageCode value to display labels, a browser language tag and a video
 * player code, and maps ISO language and country codes back to a value. Eight parallel tables
 * keyed by the enum hold the data. The extension getters each read one or two tables and return a
 * message text when a value has no entry. GetLocalizationByIsoCode splits a code such as "en-CA",
 * gathers candidates from the two- and three-letter language and country tables through the two
 * internal lookup methods, and narrows them by comparing against GetLanguageTag.
 * LanguageKeywordSuffixes builds its list once, from GetLanguageTag for every enum value.
 */
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Globals.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvovel.Core.Helpers
{
    /// <summary>
    /// Every table holds the same eleven keys. A value missing from one table makes the getter that
    /// reads it return a message text instead of a code, and leaves that value out of any lookup
    /// that searches that table.
    /// </summary>
    public static class LocalizationEnumHelper
    {
        /// <summary>
        /// Starts empty and is filled by the LanguageKeywordSuffixes getter, which also locks on
        /// this list object.
        /// </summary>
        private static List<LanguageKeywordSuffix> _languageKeywordSuffixes = new();

        /// <summary>
        /// English names returned by GetLabel. Unknown maps to an empty label, not to the
        /// missing-entry message.
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> labels = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "English (United States)" },
            { LocalizationLanguageCode.English_Canada, "English (Canada)" },
            { LocalizationLanguageCode.Spanish, "Spanish (United States)" },
            { LocalizationLanguageCode.Spanish_Spain, "Spanish (Spain)" },
            { LocalizationLanguageCode.French_Canada, "French (Canada)" },
            { LocalizationLanguageCode.Portuguese_Portugal, "Portuguese (Portugal)" },
            { LocalizationLanguageCode.Portuguese_Brazil, "Portuguese (Brazil)" },
            { LocalizationLanguageCode.German_Germany, "German (Germany)" },
            { LocalizationLanguageCode.Japanese, "Japanese" },
            { LocalizationLanguageCode.Korean_South, "Korean (South Korea)" },
        };

        /// <summary>
        /// Names written in each language itself, returned by GetLocalizedLabel. The English
        /// entries use short country forms such as "US" and "CAN".
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> localizedLabels = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "English (US)" },
            { LocalizationLanguageCode.English_Canada, "English (CAN)" },
            { LocalizationLanguageCode.Spanish, "Español (EE. UU.)" },
            { LocalizationLanguageCode.Spanish_Spain, "Español (ES)" },
            { LocalizationLanguageCode.French_Canada, "Français (CAN)" },
            { LocalizationLanguageCode.Portuguese_Portugal, "Português (PT)" },
            { LocalizationLanguageCode.Portuguese_Brazil, "Português (BR)" },
            { LocalizationLanguageCode.German_Germany, "Deutsch" },
            { LocalizationLanguageCode.Japanese, "日本語" },
            { LocalizationLanguageCode.Korean_South, "한국어(한국)" },
        };

        /// <summary>
        /// Two-letter language codes. Several entries share a code, for example "en" for English and
        /// English_Canada, so a lookup by language alone can match more than one value.
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> iso639LanguageCodes = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "en" },
            { LocalizationLanguageCode.English_Canada, "en" },
            { LocalizationLanguageCode.Spanish, "es" },
            { LocalizationLanguageCode.Spanish_Spain, "es" },
            { LocalizationLanguageCode.French_Canada, "fr" },
            { LocalizationLanguageCode.Portuguese_Portugal, "pt" },
            { LocalizationLanguageCode.Portuguese_Brazil, "pt" },
            { LocalizationLanguageCode.German_Germany, "de" },
            { LocalizationLanguageCode.Japanese, "ja" },
            { LocalizationLanguageCode.Korean_South, "ko" },
        };

        /// <summary>
        /// Three-letter language codes, read only when matching input in
        /// GetLocalizationPossibilitiesForIsoLanguage. Tags are never built from them, so "eng" is
        /// accepted as input while GetLanguageTag still gives "en-us".
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> iso639V2LanguageCodes = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "eng" },
            { LocalizationLanguageCode.English_Canada, "eng" },
            { LocalizationLanguageCode.Spanish, "spa" },
            { LocalizationLanguageCode.Spanish_Spain, "spa" },
            { LocalizationLanguageCode.French_Canada, "fra" },
            { LocalizationLanguageCode.Portuguese_Portugal, "por" },
            { LocalizationLanguageCode.Portuguese_Brazil, "por" },
            { LocalizationLanguageCode.German_Germany, "deu" },
            { LocalizationLanguageCode.Japanese, "jpn" },
            { LocalizationLanguageCode.Korean_South, "kor" },
        };

        /// <summary>
        /// Two-letter country codes that GetLanguageTag appends to the language code. Spanish maps
        /// to "us", so its tag is "es-us", while Spanish_Spain gives "es-es".
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> iso3166CountryCodes = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "us" },
            { LocalizationLanguageCode.English_Canada, "ca" },
            { LocalizationLanguageCode.Spanish, "us" },
            { LocalizationLanguageCode.Spanish_Spain, "es" },
            { LocalizationLanguageCode.French_Canada, "ca" },
            { LocalizationLanguageCode.Portuguese_Portugal, "pt" },
            { LocalizationLanguageCode.Portuguese_Brazil, "br" },
            { LocalizationLanguageCode.German_Germany, "de" },
            { LocalizationLanguageCode.Japanese, "jp" },
            { LocalizationLanguageCode.Korean_South, "kr" },
        };

        /// <summary>
        /// Three-letter country codes, used only to match the country part of input in
        /// GetLocalizationPossibilitiesForIsoCountry.
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> iso3166V2CountryCodes = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "usa" },
            { LocalizationLanguageCode.English_Canada, "can" },
            { LocalizationLanguageCode.Spanish, "usa" },
            { LocalizationLanguageCode.Spanish_Spain, "esp" },
            { LocalizationLanguageCode.French_Canada, "can" },
            { LocalizationLanguageCode.Portuguese_Portugal, "prt" },
            { LocalizationLanguageCode.Portuguese_Brazil, "bra" },
            { LocalizationLanguageCode.German_Germany, "deu" },
            { LocalizationLanguageCode.Japanese, "jpn" },
            { LocalizationLanguageCode.Korean_South, "kor" },
        };

        /// <summary>
        /// Codes for the video player, which differ from the tags: English gives "en" rather than
        /// "en-us" and Japanese gives "ja", while Portuguese and Korean keep a region, as in
        /// "pt-br" and "ko-kr".
        /// </summary>
        private static Dictionary<LocalizationLanguageCode, string> videoJsCodes = new()
        {
            { LocalizationLanguageCode.Unknown, string.Empty },
            { LocalizationLanguageCode.English, "en" },
            { LocalizationLanguageCode.English_Canada, "en" },
            { LocalizationLanguageCode.Spanish, "es" },
            { LocalizationLanguageCode.Spanish_Spain, "es" },
            { LocalizationLanguageCode.French_Canada, "fr" },
            { LocalizationLanguageCode.Portuguese_Portugal, "pt-pt" },
            { LocalizationLanguageCode.Portuguese_Brazil, "pt-br" },
            { LocalizationLanguageCode.German_Germany, "de" },
            { LocalizationLanguageCode.Japanese, "ja" },
            { LocalizationLanguageCode.Korean_South, "ko-kr" },
        };

        /// <summary>
        /// Get language label. This label does not show up in the language drop down. Please see GetLocalizedLabel
        /// for localized labels
        /// </summary>
        /// <param name="localization"></param>
        /// <returns></returns>
        public static string GetLabel(this LocalizationLanguageCode localization)
        {
            // TryGetValue keeps a value without an entry from throwing. The caller receives a
            // non-empty message naming the value in place of a label.
            if (!labels.TryGetValue(localization, out string label))
            {
                return $"{localization} localization does not exist. Update LocalizationEnumHelper.GetLabel in shared for this localization.";
            }

            return label;
        }

        /// <summary>
        /// Get localized language label. These labels do show up in the language drop down. Please see 
        /// GetLabel for non localized labels.
        /// </summary>
        /// <param name="localization"></param>
        /// <returns></returns>
        public static string GetLocalizedLabel(this LocalizationLanguageCode localization)
        {
            // Same fallback as GetLabel: a value missing from the table returns a message naming
            // the value instead of throwing.
            if (!localizedLabels.TryGetValue(localization, out string localizedLabel))
            {
                return $"{localization} localization does not exist. Update LocalizationEnumHelper.GetLocalizedLabel in shared for this localization.";
            }

            return localizedLabel;
        }

        /// <summary>
        /// Get LocalizationLanguageCode state browser language tag
        /// </summary>
        public static string GetLanguageTag(this LocalizationLanguageCode localization)
        {
            // Both the language and the country table are required. A value missing from either
            // returns the message text, which then also becomes that value's Suffix in
            // LanguageKeywordSuffixes.
            if (!iso639LanguageCodes.TryGetValue(localization, out string iso639Language))
            {
                return $"{localization} localization does not exist. Update LocalizationEnumHelper.GetLanguageTag in shared for this localization.";
            }

            if (!iso3166CountryCodes.TryGetValue(localization, out string iso3166Country))
            {
                return $"{localization} localization does not exist. Update LocalizationEnumHelper.GetLanguageTag in shared for this localization.";
            }

            // Every entry except Unknown has a country, so tags have the form language-country,
            // for example Portuguese_Brazil gives "pt-br". Unknown gives an empty string.
            if (!string.IsNullOrEmpty(iso3166Country))
            {
                return $"{iso639Language}-{iso3166Country}";
            }

            return iso639Language;
        }

        /// <summary>
        /// Get LocalizationLanguageCode Video JS String
        /// </summary>
        /// <returns></returns>
        public static string GetVideoJsCode(this LocalizationLanguageCode localization)
        {
            // Unlike GetLanguageTag, reads a single table and returns its code as stored.
            if (!videoJsCodes.TryGetValue(localization, out string videoJsCode))
            {
                return $"{localization} localization does not exist. Update LocalizationEnumHelper.GetVideoJsCode in shared for this localization.";
            }

            return videoJsCode;
        }

        /// <summary>
        /// Returns the same shared list object to every caller, not a copy, so a change one caller
        /// makes to it is seen by all later callers.
        /// </summary>
        public static List<LanguageKeywordSuffix> LanguageKeywordSuffixes
        {
            get
            {
                // Fills the list only while it is empty, so it is built once per process; the lock
                // keeps two first readers from filling it together.
                lock (_languageKeywordSuffixes)
                {
                    if (_languageKeywordSuffixes.Count == 0)
                    {
                        // Walks every declared enum value, Unknown included, so the list has one
                        // entry per value, with Suffix set to that value's tag; for example,
                        // Korean_South gets "ko-kr".
                        foreach (var lc in Enum.GetValues(typeof(LocalizationLanguageCode)).Cast<LocalizationLanguageCode>().ToList())
                        {
                            _languageKeywordSuffixes.Add(new LanguageKeywordSuffix
                            {
                                Language = lc,
                                Suffix = lc.GetLanguageTag()
                            });
                        }
                    }
                }

                return _languageKeywordSuffixes;
            }
        }

        /// <summary>
        /// Resolves a code of one or two hyphen-separated parts to an enum value. Anything it
        /// cannot place becomes Unknown rather than an exception.
        /// </summary>
        public static LocalizationLanguageCode GetLocalizationByIsoCode(string isoCode)
        {
            // Null is turned into Unknown here because calling Split on it below would throw.
            if (isoCode == null)
            {
                return LocalizationLanguageCode.Unknown;
            }

            // Splits at each hyphen and keeps empty parts. "en" gives one part and "en-CA" gives
            // two, while a three-part code such as "zh-Hant-TW" falls through to Unknown at the
            // end.
            var splitIso = isoCode.Split("-");
            if (splitIso.Length == 1)
            {
                // A single part is matched against both the two- and three-letter language tables,
                // so "en" and "eng" both yield English and English_Canada as candidates.
                var possibilities = GetLocalizationPossibilitiesForIsoLanguage(isoCode);
                if (!possibilities.Any())
                {
                    return LocalizationLanguageCode.Unknown;
                }

                // A candidate wins here only if its whole tag equals the input. Every tag except
                // Unknown's carries a country, so a bare code such as "fr" passes this loop and
                // reaches the fallback, which gives French_Canada.
                foreach (var possibility in possibilities)
                {
                    var possibilityLanguageTag = possibility.GetLanguageTag();
                    if (string.Equals(isoCode, possibilityLanguageTag, StringComparison.OrdinalIgnoreCase))
                    {
                        return possibility;
                    }
                }

                // Takes the first candidate in enumeration order, which is the two-letter table's
                // matches before the three-letter ones. For "en", that is whichever of English and
                // English_Canada comes first.
                return possibilities.First();
            }

            if (splitIso.Length == 2)
            {
                // The language and country parts are looked up separately, each against its two-
                // and three-letter table. Mixed forms therefore still meet: in "en-can", "en"
                // gives English and English_Canada, "can" gives English_Canada and French_Canada,
                // and the intersection is English_Canada.
                var languagePossibilities = GetLocalizationPossibilitiesForIsoLanguage(splitIso[0]);
                var countryPossibilities = GetLocalizationPossibilitiesForIsoCountry(splitIso[1]);
                // Keeps only values that match both the language and the country. For example,
                // "es-us" gives Spanish, and "eng-usa" gives English.
                var possibilities = languagePossibilities.Intersect(countryPossibilities);
                if (!possibilities.Any())
                {
                    // The pair matched no value on both parts, as with "en-gb" or "xx-us". An
                    // unknown language gives Unknown; a known one falls back to a language-only
                    // choice below.
                    if (!languagePossibilities.Any())
                    {
                        return LocalizationLanguageCode.Unknown;
                    }

                    // Prefers a candidate whose tag has no hyphen, that is, no country. Among the
                    // table entries only Unknown's tag lacks one, so for "en-gb" this loop finds
                    // nothing and the choice is left to First.
                    foreach (var languagePossibility in languagePossibilities)
                    {
                        var languagePossibilityTag = languagePossibility.GetLanguageTag();
                        if (!languagePossibilityTag.Contains('-'))
                        {
                            return languagePossibility;
                        }
                    }

                    // Returns the first language candidate, so "pt-ao" resolves to a Portuguese
                    // value rather than Unknown.
                    return languagePossibilities.First();
                }

                // When both parts match, an exact tag match is preferred, so "en-CA" returns
                // English_Canada through the case-insensitive compare.
                foreach (var possibility in possibilities)
                {
                    var possibilityLanguageTag = possibility.GetLanguageTag();
                    if (string.Equals(isoCode, possibilityLanguageTag, StringComparison.OrdinalIgnoreCase))
                    {
                        return possibility;
                    }
                }

                // Reached when no candidate's tag equals the input. For example, "eng-usa" leaves
                // only English, whose tag "en-us" differs from the input, so it is returned here.
                return possibilities.First();
            }

            return LocalizationLanguageCode.Unknown;
        }

        /// <summary>
        /// Compares ignoring case, so "EN", "en" and "Eng" all match.
        /// </summary>
        internal static IEnumerable<LocalizationLanguageCode> GetLocalizationPossibilitiesForIsoLanguage(string isoLanguageCode)
        {
            var iso639Possibilities = iso639LanguageCodes
                .Where(m => m.Value.Equals(isoLanguageCode, StringComparison.OrdinalIgnoreCase))
                .Select(m => m.Key);

            var iso639v2Possibilities = iso639V2LanguageCodes
                .Where(m => m.Value.Equals(isoLanguageCode, StringComparison.OrdinalIgnoreCase))
                .Select(m => m.Key);

            // Union already drops repeats, so English, found through both "en" and "eng", is
            // listed once. The result is a deferred query that runs again on every enumeration,
            // and GetLocalizationByIsoCode enumerates it several times through Any, foreach and
            // First.
            return iso639Possibilities.Union(iso639v2Possibilities).Distinct();
        }

        /// <summary>
        /// Returns the values whose two- or three-letter country code matches, each value once. For
        /// example, "us" and "usa" both give English and Spanish.
        /// </summary>
        internal static IEnumerable<LocalizationLanguageCode> GetLocalizationPossibilitiesForIsoCountry(string isoCountryCode)
        {
            var iso3166Possibilities = iso3166CountryCodes
               .Where(m => m.Value.Equals(isoCountryCode, StringComparison.OrdinalIgnoreCase))
               .Select(m => m.Key);

            var iso3166v2Possibilities = iso3166V2CountryCodes
                .Where(m => m.Value.Equals(isoCountryCode, StringComparison.OrdinalIgnoreCase))
                .Select(m => m.Key);

            // Deferred like the language lookup, so it is re-run against both country tables each
            // time it is enumerated, including inside Intersect.
            return iso3166Possibilities.Union(iso3166v2Possibilities).Distinct();
        }
    }
}
