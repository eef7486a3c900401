using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using FluentValidation;
using JetBrains.Annotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The object can contain mainly user permissions.
    /// </summary>
    [Validator(typeof(SFUserValidator))]
    [DataContract]
    [EvvovelEFDataType]
    public class SFUser : SFUserAndInviteBase
    {
        /// <summary>
        /// Gets and sets the GUID representing the business entity Id.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(BusinessEntity))]
        public Guid BusinessEntityId { get; set; }

        /// <summary>
        /// This is an internal value that gets/sets the assigned roles as a stored string.
        /// </summary>
		[UsedImplicitly]
        private string _storedAssignedRoles { get; set; }

        /// <summary>
        /// A list of guid role ids that are assigned to the user.
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedAssignedRoles))]
        [EvvovelIdReference(typeof(RoleManagementRecord))]
        public List<Guid> AssignedRoles { get; set; }

        /// <summary>
        /// Gets and sets the Auth0 userid.
        /// </summary>
        [DataMember]
        public string Auth0Userid { get; set; }

        /// <summary>
        /// Gets and sets the connection type.
        /// </summary>
        [DataMember]
        public Auth0ConnectionType ConnectionType { get; set; }

		/// <summary>
		/// Internal rather than private, so code elsewhere in this assembly can read or write the
		/// stored metadata string directly.
		/// </summary>
		internal string _userMetaData { get; set; }

		[EFBackingMember(nameof(_userMetaData))]
		[DataMember]
		public Auth0UserMetaData UserMetaData { get; set; }

        /// <summary>
        /// This is an internal value that gets/sets the user entity permissions (i.e. their preferences).
        /// </summary>
		[UsedImplicitly]
        private string _storedEntityPermissions { get; set; }
        
        /// <summary>
        /// Gets and sets the user entity permissions.
        /// </summary>
        [DataMember]
        [EFBackingMember(nameof(_storedEntityPermissions))]
        public UserEntityPermissions EntityPermissions { get; set; }

        /// <summary>
        /// Gets and sets the boolean for the deleted.
        /// </summary>
        [DataMember]
		public bool Deleted { get; set; }

        /// <summary>
        /// Gets and sets the boolean to determine whether a user has accepted the terms.
        /// </summary>
        [DataMember]
        public bool HasAcceptedTerms { get; set; }

        /// <summary>
        /// This gets/sets the id of the invite that updated the user's preferred login method (i.e. the one they chose to access the portal with and change their password/username for)
        /// </summary>
        [EvvovelIdReference(typeof(UserInviteRecord), false, AllowDefaultId = true)]
        [DataMember]
        public Guid LoginMethodChangedInviteId { get; set; }

		/// <summary>
		/// Roles and both permission lists start empty rather than null, so callers can add to them
		/// at once; the validator still requires at least one role before saving.
		/// </summary>
		public SFUser()
		{
            AssignedRoles = new List<Guid>();
            // EntityPermissions must be non-null for the nested validator; null is skipped by
            // SetValidator rather than failing.
            EntityPermissions = new UserEntityPermissions
            {
                AllowedBusinessEntities = new List<Guid>(), 
                DeniedBusinessEntities = new List<Guid>()
            };
		}
	}
}
