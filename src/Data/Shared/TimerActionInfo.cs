/*
 * Pairs a TimerActions value with a RequiredVariables string map that starts empty on a new
 * instance; the validator checks only Type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using FluentValidation;
using JetBrains.Annotations;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	[DataContract]
	[EvvovelEFDataType]
	[Validator(typeof(TimerActionInfoValidator))]
	public class TimerActionInfo : TablePrerequisite
	{
		[DataMember]
		public TimerActions Type { get; set; }

		[DataMember]
		public Dictionary<string, string> RequiredVariables { get; set; } = new Dictionary<string, string>();
	}

	public class TimerActionInfoValidator : AbstractValidator<TimerActionInfo>
	{
		public TimerActionInfoValidator()
		{
			// NotEmpty rejects the enum's default value.
			RuleFor(x => x.Type).NotEmpty();
		}
	}
}
