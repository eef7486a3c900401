using System;
using System.Linq;
using System.Runtime.Serialization;

using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Used for improved testing of the serialization of the UserInviteRecord with 'Type' coming from its base.
/// </summary>
[DataContract]
[EvvovelEFDataType]
public class UserInviteDisplay : UserInviteBase
{
    public UserInviteDisplay()
    {
    }
}
