/*
 * Records one user event on an object within an app, by id and type; its validator requires only
 * UserId and EventType.
 */
using System;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[Validator(typeof(UserBehaviorRecordValidator))]
	[EvvovelEFDataType]
	public class UserBehaviorRecord : TablePrerequisite
	{
		[DataMember]
		public Guid UserId { get; set; }

		[DataMember]
		public UserBehaviorEventType EventType { get; set; }

		[DataMember]
		public Guid ObjectId { get; set; }

		[DataMember]
		public UserBehaviorObjectType ObjectType { get; set; }

		[DataMember]
		public Guid AppId { get; set; }

		public UserBehaviorRecord()
		{
		}
	}

	public class UserBehaviorRecordValidator : AbstractValidator<UserBehaviorRecord>
	{
		public UserBehaviorRecordValidator()
		{
			// NotEmpty rejects Guid.Empty; ObjectId, ObjectType and AppId have no rules, so they
			// may stay at their defaults.
			RuleFor(x => x.UserId).NotEmpty();
			RuleFor(x => x.EventType).NotEmpty();
		}
	}
}
