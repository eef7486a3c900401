/*
 * Business entity and country data that SFUser carries in UserMetaData, backed there by the
 * _userMetaData string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	public class Auth0UserMetaData
	{
		[DataMember]
		public Guid BusinessEntityId { get; set; }

		[DataMember]
		public CountryCode UserCountry { get; set; }

		public Auth0UserMetaData()
		{
		}
	}
}
