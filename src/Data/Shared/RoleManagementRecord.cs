using FluentValidation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Providing a datarecord for role management
    /// </summary>
    [DataContract()]
    [Validator(typeof(RoleManagementRecordValidator))]
    [EvvovelEFDataType]
    public class RoleManagementRecord : TablePrerequisite, INamed, IDescribed
    {
        /// <summary>
        /// The display name for the Role
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// The description for a role
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// Determines if this role is set to unlock a capability for people who are not employees.
        /// </summary>
        [DataMember]
        public bool IsAccessibleByNonEmployees { get; set; }

        /// <summary>
        /// This string is the stored form of InheritedRoles, named through EFBackingMember; it is
        /// not a DataMember, so it is not part of the data contract.
        /// </summary>
        private string _storedInheritedRoles { get; set; }
        /// <summary>
        /// The ids of the roles this role inherits from
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedInheritedRoles))]
        [EvvovelIdReference(typeof(RoleManagementRecord))]
        public List<Guid> InheritedRoles { get; set; }

        /// <summary>
        /// This string is the stored form of Permissions, paired with it through EFBackingMember.
        /// </summary>
        private string _storedPermissions { get; set; }

        [DataMember]
        [EFBackingMember(nameof(_storedPermissions))]
        public List<string> Permissions { get; set; }
        /// <summary>
        /// Gets or set the visibility level, which determines who has the ability to see the role in filtering lists
        /// </summary>
        [DataMember]
        public RoleVisibility VisibilityLevel { get; set; }

        /// <summary>
        /// Default constructor that sets up a few members
        /// </summary>
        public RoleManagementRecord()
        {
            // Both lists start empty rather than null, so callers can add to them at once.
            Permissions = new List<string>();
            InheritedRoles = new List<Guid>();
        }
    }
}
