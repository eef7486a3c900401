/*
 * Checks the language enum helpers and localized lookups. Every language must have labels, a tag
 * and a player code, text lookups fall back to English when the requested language is missing, and
 * ISO codes of two or three letters map to language values.
 */
using Evvovel.Core.Helpers;
namespace Evvovel.Core.Tests;

public class LocalizationTests
{
    [Fact]
    public void LanguageHelpers_DescribeEveryLanguage_AndLookUpLocalizedText()
    {
        var brazil = LocalizationLanguageCode.Portuguese_Brazil;
        // The list becomes a lookup that GetLocalizedValue searches by key and language.
        var values = new List<LocalizationKeyValues> { new() { Key = "greeting", Values = [new() { LocalizationCode = LocalizationLanguageCode.English, Value = "Hello" }, new() { LocalizationCode = brazil, Value = "Olá" }] } }.ToDictionary();
        var field = new FormViewField { LocalizationData = [new() { Localization = LocalizationLanguageCode.Spanish, Label = "Nombre" }, new() { Localization = LocalizationLanguageCode.English, Label = "Name" }] };

        Assert.Equal(("Portuguese (Brazil)", "Português (BR)", "pt-br", "pt-br"), (brazil.GetLabel(), brazil.GetLocalizedLabel(), brazil.GetLanguageTag(), brazil.GetVideoJsCode()));
        // Every enum value is checked, so a language missing from any table, whose text then reads
        // "does not exist", fails the test.
        Assert.All(Enum.GetValues<LocalizationLanguageCode>(), l => Assert.DoesNotContain("does not exist", l.GetLabel() + l.GetLocalizedLabel() + l.GetLanguageTag() + l.GetVideoJsCode()));
        Assert.Contains(LocalizationEnumHelper.LanguageKeywordSuffixes, s => s.Language == LocalizationLanguageCode.Korean_South && s.Suffix == "ko-kr");
        // German has no value, so the English one is returned.
        Assert.Equal(("Olá", "Hello"), (values.GetLocalizedValue("greeting", brazil), values.GetLocalizedValue("greeting", LocalizationLanguageCode.German_Germany)));
        // Japanese has no label, so the English one is returned.
        Assert.Equal(("Nombre", "Name"), (field.GetLabel(LocalizationLanguageCode.Spanish).Label, field.GetLabel(LocalizationLanguageCode.Japanese).Label));
    }

    [Theory]
    [InlineData("pt-BR", LocalizationLanguageCode.Portuguese_Brazil)]
    [InlineData("spa-esp", LocalizationLanguageCode.Spanish_Spain)]
    [InlineData("en", LocalizationLanguageCode.English)]
    [InlineData("fr-fr", LocalizationLanguageCode.French_Canada)]
    [InlineData("zh-Hant-TW", LocalizationLanguageCode.Unknown)]
    public void GetLocalizationByIsoCode_ReadsTwoAndThreeLetterCodes(string isoCode, LocalizationLanguageCode expected)
    {
        // The cases show case is ignored, three-letter codes are read, "fr-fr" maps to
        // French_Canada, and a code with a script subtag gives Unknown.
        Assert.Equal(expected, LocalizationEnumHelper.GetLocalizationByIsoCode(isoCode));
    }
}
