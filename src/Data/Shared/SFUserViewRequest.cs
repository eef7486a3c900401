using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Flags choosing which optional parts of an SFUserView get loaded.
/// </summary>
[DataContract]
[EvvovelEFDataType]
public class SFUserViewRequest
{
    public SFUserViewRequest()
    {
    }

    [DataMember]
    public bool GetAllInfo
    {
        get;
        set;
    }

    [DataMember]
    public bool GetInviteRecords
    {
        get;
        set;
    }

    [DataMember]
    public bool GetRoles
    {
        get;
        set;
    }

    /// <summary>
    /// This gets information that is not-so-critical, things like getting the last login date,
    /// checking to see if is in an account that doesn't allow modification, etc.
    /// </summary>
    [DataMember]
    public bool GetUserBehaviorInfo
    {
        get;
        set;
    }

    [DataMember]
    public bool GetEntityInfo
    {
        get;
        set;
    }

    /// <summary>
    /// Gets volume licensing information for the account
    /// </summary>
    [DataMember]
    public bool GetSubscriptionInfo
    {
        get;
        set;
    }

    /// <summary>
    /// Fills SFUserView.IsUserModifiableInKrates.
    /// </summary>
    [DataMember]
    public bool DetermineIsUserModifiableInKrates
    {
        get;
        set;
    }
}
