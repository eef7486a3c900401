using FluentValidation;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component Episode Numbering
/// </summary>
[DataContract]
[Validator(typeof(LandingPageComponentEpisodeNumberingValidator))]
public class LandingPageComponentEpisodeNumbering : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
{
    private ExtensionDataObject theData;
    public virtual ExtensionDataObject ExtensionData
    {
        get
        {
            return theData;
        }
        set
        {
            theData = value;
        }
    }

    /// <summary>
    /// Total Items
    /// </summary>
    [DataMember]
    public int TotalItems { get; set; }

    /// <summary>
    /// Current Item
    /// </summary>
    [DataMember]
    public int CurrentItem { get; set; }

    /// <summary>
    /// Localization
    /// </summary>
    [DataMember]
    public LocalizationLanguageCode Localization { get; set; }

    /// <summary>
    /// Video Completed
    /// </summary>
    [DataMember]
    public bool VideoCompleted { get; set; }

    /// <summary>
    /// Text representation of the display. Example: Episode 1 of 6
    /// </summary>
    [NotDataMember]
    public string DisplayText
    {
        get
        {
            // Joins the localized word, current item, separator and total; English with CurrentItem
            // 2 and TotalItems 6 gives "Episode 2 of 6", Japanese gives "エピソード 2/6".
            return $"{episodeTexts.GetValueOrDefault(Localization)} {CurrentItem}{ofTexts.GetValueOrDefault(Localization)}{TotalItems}";
        }
    }

    /// <summary>
    /// Supplies the "Episode" word for DisplayText; a language code missing here yields null, which
    /// interpolates as an empty string, so the text starts with a space.
    /// </summary>
    private static readonly Dictionary<LocalizationLanguageCode, string> episodeTexts = new Dictionary<LocalizationLanguageCode, string>()
        {
            { LocalizationLanguageCode.English, "Episode" },
            { LocalizationLanguageCode.English_Canada, "Episode" },
            { LocalizationLanguageCode.Spanish, "Episodio" },
            { LocalizationLanguageCode.Spanish_Spain, "Episodio" },
            { LocalizationLanguageCode.French_Canada, "Épisode" },
            { LocalizationLanguageCode.Portuguese_Brazil, "Episódio" },
            { LocalizationLanguageCode.Portuguese_Portugal, "Episódio" },
            { LocalizationLanguageCode.German_Germany, "Folge" },
            { LocalizationLanguageCode.Japanese, "エピソード" },
            { LocalizationLanguageCode.Korean_South, "삽화" },
        };

    /// <summary>
    /// Separators carry their own spaces where the language needs them; Japanese and Korean_South use a bare
    /// slash so the numbers sit next to it.
    /// </summary>
    private static readonly Dictionary<LocalizationLanguageCode, string> ofTexts = new Dictionary<LocalizationLanguageCode, string>()
        {
            { LocalizationLanguageCode.English, " of " },
            { LocalizationLanguageCode.English_Canada, " of " },
            { LocalizationLanguageCode.Spanish, " de " },
            { LocalizationLanguageCode.Spanish_Spain, " de " },
            { LocalizationLanguageCode.French_Canada, " sur " },
            { LocalizationLanguageCode.Portuguese_Brazil, " de " },
            { LocalizationLanguageCode.Portuguese_Portugal, " de " },
            { LocalizationLanguageCode.German_Germany, " von " },
            { LocalizationLanguageCode.Japanese, "/" },
            { LocalizationLanguageCode.Korean_South, "/" },
        };

    /// <summary>
    /// The validator requires this exact component type, so it is set here rather than left to
    /// callers.
    /// </summary>
    public LandingPageComponentEpisodeNumbering()
    {
        this.LandingPageComponentType = LandingPageComponentType.LandingPage_Component_EpisodeNumbering;
    }
}
