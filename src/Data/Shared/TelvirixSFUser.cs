/*
 * Flat user record combining entity, name, company, roles and deletion flags with invitation id,
 * type, expiry and last login. Unlike SFUser, RoleIds carries no EFBackingMember attribute, and
 * the class names no validator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	public class TelvirixSFUser : TablePrerequisite
	{
		[DataMember]
		[EvvovelIdReference(typeof(BusinessEntity))]
		public Guid BusinessEntityId { get; set; }

		[DataMember]
		public string Email { get; set; }

		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string LastName { get; set; }

		[DataMember]
		public string CompanyName { get; set; }

		[DataMember]
		[EvvovelIdReference(typeof(RoleManagementRecord))]
		public List<Guid> RoleIds { get; set; }

		[DataMember]
		public bool Deleted { get; set; }

		[DataMember]
		public bool IsNewTelvirixUser { get; set; }

		/// <summary>
		/// EvvovelIdReference gets a second true argument here, as on
		/// EvvovelTimerRecord.BusinessEntityId, but not on BusinessEntityId above.
		/// </summary>
		[DataMember]
		[EvvovelIdReference(typeof(UserInviteRecord), true)]
		public Guid InvitationId { get; set; }

		[DataMember]
		public UserInviteType InviationType { get; set; }

		[DataMember]
		public DateTimeOffset InviteExpiration { get; set; }

		[DataMember]
		public DateTimeOffset LastLogin { get; set; }
	}
}
