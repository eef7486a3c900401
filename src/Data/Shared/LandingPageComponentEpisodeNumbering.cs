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
            // Joins the localized word, current item, separator and total; en_US with CurrentItem
            // 2 and TotalItems 6 gives "Episode 2 of 6", ja_JP gives "エピソード 2/6".
            return $"{episodeTexts.GetValueOrDefault(Localization)} {CurrentItem}{ofTexts.GetValueOrDefault(Localization)}{TotalItems}";
        }
    }

    /// <summary>
    /// Supplies the "Episode" word for DisplayText; a language code missing here yields null, which
    /// interpolates as an empty string, so the text starts with a space.
    /// </summary>
    private Dictionary<LocalizationLanguageCode, string> episodeTexts = new Dictionary<LocalizationLanguageCode, string>()
        {
            { LocalizationLanguageCode.en_US, "Episode" },
            { LocalizationLanguageCode.en_UK, "Episode" },
            { LocalizationLanguageCode.en_AU, "Episode" },
            { LocalizationLanguageCode.es_US, "Episodio" },
            { LocalizationLanguageCode.es_MX, "Episodio" },
            { LocalizationLanguageCode.fr_CA, "Épisode" },
            { LocalizationLanguageCode.pt_BR, "Episódio" },
            { LocalizationLanguageCode.pt_PT, "Episódio" },
            { LocalizationLanguageCode.de_DE, "Folge" },
            { LocalizationLanguageCode.ja_JP, "エピソード" },
            { LocalizationLanguageCode.ko_KR, "삽화" },
        };

    /// <summary>
    /// Separators carry their own spaces where the language needs them; ja_JP and ko_KR use a bare
    /// slash so the numbers sit next to it.
    /// </summary>
    private Dictionary<LocalizationLanguageCode, string> ofTexts = new Dictionary<LocalizationLanguageCode, string>()
        {
            { LocalizationLanguageCode.en_US, " of " },
            { LocalizationLanguageCode.en_UK, " of " },
            { LocalizationLanguageCode.en_AU, " of " },
            { LocalizationLanguageCode.es_US, " de " },
            { LocalizationLanguageCode.es_MX, " de " },
            { LocalizationLanguageCode.fr_CA, " sur " },
            { LocalizationLanguageCode.pt_BR, " de " },
            { LocalizationLanguageCode.pt_PT, " de " },
            { LocalizationLanguageCode.de_DE, " von " },
            { LocalizationLanguageCode.ja_JP, "/" },
            { LocalizationLanguageCode.ko_KR, "/" },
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
