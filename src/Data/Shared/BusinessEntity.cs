using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

[Validator(typeof(BusinessEntityValidator))]
[DataContract]
public class BusinessEntity : TablePrerequisite, ITitled, IDescribed, IExtensibleDataObject
{
    /// <summary>
    /// Keeps unknown data members so a round trip through serialization does not lose them.
    /// </summary>
    private ExtensionDataObject theData;

    public virtual ExtensionDataObject ExtensionData
    {
        get => theData;
        set => theData = value;
    }

    /// <summary>
    /// type indicates what granularity of the business entity
    /// </summary>
    [DataMember]
    public BusinessEntityType Type { get; set; }

    /// <summary>
    /// subscription This GUID identifies the subscription associated with
    /// this business entity.
    /// </summary>
    [DataMember]
    [EvvovelIdReference(typeof(SubscriptionsRecord), false)]
    public Guid Subscription { get; set; }

    /// <summary>
    /// ID identifies the unique internal ID of this business entity
    /// </summary>
    [DataMember]
    public int InternalId { get; set; }

    /// <summary>
    /// External identifies the External ID of this business entity
    /// </summary>
    [DataMember]
    public string ExternalId { get; set; }

    /// <summary>
    /// Parent identifies the Parent ID of this business entity
    /// For Example, Each Company will have an administrative store
    /// To support various copy operations, this field can be used to
    /// see which company a particular location this belongs to
    /// </summary>
    [DataMember]
    [EvvovelIdReference(typeof(BusinessEntity), false)]
    public Guid Parent { get; set; }


    /// <summary>
    /// Description identifies the description of the business entity
    /// </summary>
    [DataMember]
    public string Description { get; set; }


    /// <summary>
    /// Title identifies the title of the business entity
    /// </summary>
    [DataMember]
    public string Title { get; set; }

    [DataMember]
    public string PrivacyPolicyUrl { get; set; }


    /// <summary>
    /// Serialized storage behind CampaignVariables, named in the EFBackingMember attribute;
    /// renaming it breaks that link.
    /// </summary>
    private string _storedCampaignVariables { get; set; }

    /// <summary>
    /// CampaignVariables identify what Campaign Variables are supported by 
    /// and Operators Default Configuration
    /// If the value is null, then this field will use all available campaign
    /// variables.
    /// </summary>
    [DataMember]
    [EFBackingMember(nameof(_storedCampaignVariables))]
    public List<ICampaignVariable> CampaignVariables { get; set; }

    /// <summary>
    /// Serialized storage behind AnalyticsProperties, also named by nameof in its attribute.
    /// </summary>
    private string _storedAnalyticsProperties { get; set; }

    [DataMember]
    [EFBackingMember(nameof(_storedAnalyticsProperties))]
    public AnalyticsProperties AnalyticsProperties { get; set; }

    private string _storedAddress { get; set; }

    /// <summary>
    /// Identifies the address associated with the business entity,
    /// if applicable
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
    [EFBackingMember(nameof(_storedAddress))]
    public Address Address { get; set; }

    /// <summary>
    /// Identifies the email address associated with the business entity,
    /// if applicable
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
    public string EmailAddress { get; set; }

    /// <summary>
    /// Identifies the phone number associated with the business entity, 
    /// if applicable
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
    public string PhoneNumber { get; set; }

    /// <summary>
    /// Time Zone Id for localization of display contents
    /// </summary>
    [DataMember]
    public string TimeZoneId { get; set; }

    private string _storedInheritableData { get; set; }

    [DataMember(EmitDefaultValue = false)]
    [EFBackingMember(nameof(_storedInheritableData))]
    public EntityInheritableData InheritableData { get; set; }

    /// <summary>
    /// The constructor fills these so a new entity never has null settings, variables or address,
    /// though the doc comment above treats a null variable list as meaning all variables.
    /// </summary>
    public BusinessEntity()
    {
        AnalyticsProperties = new AnalyticsProperties();
        CampaignVariables = new List<ICampaignVariable>();
        Address = new Address();
    }
}
