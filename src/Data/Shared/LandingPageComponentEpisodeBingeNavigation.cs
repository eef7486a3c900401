using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component Episode Binge Navigation
/// </summary>
[DataContract]
[Validator(typeof(LandingPageComponentEpisodeBingeNavigationValidator))]
public class LandingPageComponentEpisodeBingeNavigation : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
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
    /// Next Episode Button Text
    /// </summary>
    [DataMember]
    public string NextEpisodeButtonText { get; set; }

    /// <summary>
    /// Previous Episode Button Text
    /// </summary>
    [DataMember]
    public string PreviousEpisodeButtonText { get; set; }

    /// <summary>
    /// Previous Episode Button URL
    /// </summary>
    [DataMember]
    public string PreviousEpisodeButtonURL { get; set; }

    /// <summary>
    /// Next Episode Button URL
    /// </summary>
    [DataMember]
    public string NextEpisodeButtonURL { get; set; }

    public LandingPageComponentEpisodeBingeNavigation()
    {
        // Fixed here so the validator's Equal rule holds by default.
        LandingPageComponentType = LandingPageComponentType.LandingPage_Component_EpisodeBingeNavigation;
        // Defaults match the validator's NotEmpty rules, so a freshly built component passes for
        // its button texts.
        PreviousEpisodeButtonText = "Back";
        NextEpisodeButtonText = "Next";
    }
}
