/*
 * A button-row landing-page component holding a list of links and an alignment; the constructor
 * stamps its type tag, which LandingPageComponentButtonValidator checks.
 */
using FluentValidation;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component Button
/// </summary>
[DataContract]
[Validator(typeof(LandingPageComponentButtonValidator))]
public class LandingPageComponentButton : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
{
    /// <summary>
    /// Holds data members the contract does not know, so they survive a read-then-write round trip
    /// through the DataContractSerializer.
    /// </summary>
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
    /// The constructor does not set Buttons, so it stays null until assigned.
    /// </summary>
    [DataMember]
    public List<Link> Buttons { get; set; }

    [DataMember]
    public ComponentAlignType AlignType { get; set; }

    public LandingPageComponentButton()
    {
        LandingPageComponentType = LandingPageComponentType.LandingPage_Component_Button;
    }
}
