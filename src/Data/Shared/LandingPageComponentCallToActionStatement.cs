/*
 * A call-to-action landing-page component carrying an alignment, a title and a subtitle; the
 * constructor sets the type tag that its validator requires.
 */
using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component CallToActionStatement
/// </summary>
[DataContract]
[Validator(typeof(LandingPageComponentCallToActionStatementValidator))]
public class LandingPageComponentCallToActionStatement : LandingPageComponentBase, ILandingPageComponent, IExtensibleDataObject
{
    /// <summary>
    /// Backing store for extension data: members not in this contract are kept here by the
    /// DataContractSerializer and written back on serialization.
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

    [DataMember]
    public ComponentAlignType AlignType { get; set; }

    [DataMember]
    public string Title { get; set; }

    [DataMember]
    public string SubTitle { get; set; }
    /// <summary>
    /// Title and SubTitle start null; only the type tag is set here.
    /// </summary>
    public LandingPageComponentCallToActionStatement()
    {
        LandingPageComponentType = LandingPageComponentType.LandingPage_Component_CallToActionStatement;
    }
}
