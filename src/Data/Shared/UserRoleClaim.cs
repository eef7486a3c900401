/*
 * Carries a user's role claim as the role's id, which is marked as referencing a role record,
 * together with a name.
 */
using Evvovel.Core.Data.Shared;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Evvovel.Core.Data.Shared;

[DataContract]
[EvvovelEFDataType]
public class UserRoleClaim : IGloballyUnique, INamed
{
    [DataMember]
    [EvvovelIdReference(typeof(RoleManagementRecord), false)] 
    public Guid Id { get; set; }
    [DataMember]
    public string Name { get; set; }
}
