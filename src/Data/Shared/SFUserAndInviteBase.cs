/*
 * Name, contact, language, password and job title fields that SFUser inherits, alongside its own
 * identity, role and permission data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	public class SFUserAndInviteBase : TablePrerequisite
	{
		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string LastName { get; set; }

		[DataMember]
		public string Email { get; set; }

		[DataMember]
		public string PhoneNumber { get; set; }

		[DataMember]
		public LocalizationLanguageCode LocalizationCode { get; set; }

		[DataMember]
		public string Password { get; set; }

		/// <summary>
		/// Plain Guid with no EvvovelIdReference attribute, unlike SFUser's id fields.
		/// </summary>
		[DataMember]
		public Guid JobTitleId { get; set; }

		public SFUserAndInviteBase()
		{
		}
	}
}
