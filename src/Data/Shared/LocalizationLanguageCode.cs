/// <summary>
/// These should be group codes 
/// </summary>
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Byte-backed languages with explicit numbers 0 to 10; Description gives the region, so
    /// English (1) is labeled English (United States) and Spanish (2) Spanish (United States),
    /// while Japanese has no region in its label. Explicit numbers keep stored bytes stable if
    /// members move.
    /// </summary>
    public enum LocalizationLanguageCode : byte
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("English (United States)")]
        English = 1,
        [Description("Spanish (United States)")]
        Spanish = 2,
        [Description("Spanish (Spain)")]
        Spanish_Spain = 3,
        [Description("English (Canada)")]
        English_Canada = 4,
        [Description("French (Canada)")]
        French_Canada = 5,
        [Description("Portuguese (Portugal)")]
        Portuguese_Portugal = 6,
        [Description("Portuguese (Brazil)")]
        Portuguese_Brazil = 7,
        [Description("German (Germany)")]
        German_Germany = 8,
        [Description("Japanese")]
        Japanese = 9,
        [Description("Korean (South Korea)")]
        Korean_South = 10,
    }
}
