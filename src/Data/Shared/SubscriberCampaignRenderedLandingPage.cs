using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;


namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This is meant to be stored in a Subscriber's journey summary.
/// It refers to a particular landing page build based on a subscriber's journey condition engine
/// It describes
/// 1) which landing page was rendered
/// 2) When it was rendered (i.e. when/if the landing page was delivered to the subscriber)
/// 3) Which rendered landing page in which the subscriber was directed to
/// </summary>
[DataContract]
public class SubscriberCampaignRenderedLandingPage : IExtensibleDataObject
{
    /// <summary>
    /// Keeps unknown contract members so older and newer readers can exchange this type without
    /// losing data.
    /// </summary>
    private ExtensionDataObject theData;
    #region IExtensibleDataObject Members

    public virtual ExtensionDataObject ExtensionData
    {
        get { return theData; }
        set { theData = value; }
    }
    #endregion
    /// <summary>
    /// The source landing page, not the rendered version
    /// </summary>
    [DataMember]
    public Guid LandingPageId { get; set; }
    /// <summary>
    /// The file name of the rendered page. Should be *.html
    /// </summary>
    [DataMember]
    public string FileName { get; set; }
    /// <summary>
    /// When it was rendered (not when it was opened, but when it was built and ready to be served up to a user).
    /// This represents the DateTime.UtcNow at that point
    /// </summary>
    [DataMember]
    public DateTime DateRendered { get; set; }
}
