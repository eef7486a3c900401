using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents an evvovel timer record.
    /// </summary>
	[Validator(typeof(EvvovelTimerRecordValidator))]
	[DataContract]
	[EvvovelEFDataType]
	public class EvvovelTimerRecord : TablePrerequisite, ITitled, IDescribed
	{
        #region Fields
        /// <summary>
        /// Gets and sets the a guid representing a business entity id.
        /// </summary>
        [DataMember]
		[EvvovelIdReference(typeof(BusinessEntity), true)]
		public Guid BusinessEntityId { get; set; }

        /// <summary>
        /// Gets and sets the timer action.
        /// </summary>
        [DataMember]
		public TimerActions Action { get; set; }

        /// <summary>
        /// Gets and sets the timer cadence type value.
        /// </summary>
        [DataMember]
		public TimerCadenceType Cadence { get; set; }

        /// <summary>
        /// Provides a place for entity framework to store the info as a string.
        /// </summary>
		private string _storedDaysToRun { get; set; }

        /// <summary>
        /// Gets and sets the days to run.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
		[EFBackingMember(nameof(_storedDaysToRun))]
		public TimerDays DaysToRun { get; set; }

        /// <summary>
        /// Gets and sets the run time hour.
        /// </summary>
        [DataMember]
		public byte RunTimeHour { get; set; }

        /// <summary>
        /// Gets and sets the run time minutes.
        /// </summary>
        [DataMember]
		public byte RunTimeMinute { get; set; }

        /// <summary>
        /// Provides a place for entity framework to store the variables as a string.
        /// </summary>
		private string _storedVariables { get; set; }

		/// <summary>
		/// Gets and sets the title string.
		/// </summary>
		[DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets and sets the description string.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets and sets the boolean for active.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets and sets the dictionary of string variables.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [EFBackingMember(nameof(_storedVariables))]
        public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the EvvovelTimerRecord class.
        /// </summary>
        public EvvovelTimerRecord()
		{
			// Defaults to Unknown action and cadence at midnight with no days, a state the
			// validator rejects until filled in.
			Action = TimerActions.Unknown;
			Cadence = TimerCadenceType.Unknown;
			RunTimeMinute = 0;
			RunTimeHour = 0;
			DaysToRun = new TimerDays();
		}
        #endregion
    }

    /// <summary>
    /// Represents a validator for the evvovel timer record.
    /// </summary>
	public class EvvovelTimerRecordValidator : AbstractValidator<EvvovelTimerRecord>
	{
        /// <summary>
        /// Initializes a new instance of the EvvovelTimerRecordValidator class.
        /// </summary>
		public EvvovelTimerRecordValidator()
		{
			// NotEmpty on an enum rejects its default value, so a record left at the constructor's
			// Unknown values fails when Unknown is the default.
			RuleFor(x => x.Action).NotEmpty();
			RuleFor(x => x.Cadence).NotEmpty();
			// DaysToRun is always set by the constructor, so this only fails if a caller or
			// deserializer sets it to null.
			RuleFor(x => x.DaysToRun).NotEmpty();
			RuleFor(x => x.RunTimeMinute).NotNull();
			RuleFor(x => x.Title).NotNull();
			RuleFor(x => x.Description).NotNull();
			// Length rules run independently of NotNull, so a null title reports only the NotNull
			// failure.
			RuleFor(x => x.Title).MaximumLength(50);
			RuleFor(x => x.Description).MaximumLength(500);

			// Minutes above 59 are rejected only for Daily cadence; other cadences accept any byte
			// value up to 255.
			RuleFor(x => x.RunTimeMinute).LessThanOrEqualTo((byte)59).When(x => x.Cadence == TimerCadenceType.Daily);
			// Hour is 0 to 23 on a 24-hour clock, for example 13 for 1 PM.
			RuleFor(x => x.RunTimeHour).LessThanOrEqualTo((byte)23);
			RuleFor(x => x.RunTimeMinute).NotNull();

			// Requires at least one weekday; a TimerDays with every flag false, such as a freshly
			// constructed one, fails.
			RuleFor(x => x.DaysToRun)
				.Must(x => x.Monday 
					|| x.Tuesday 
					|| x.Wednesday 
					|| x.Thursday
					|| x.Friday 
					|| x.Saturday 
					|| x.Sunday)
				.When(x => x.DaysToRun != null);
		}
    }
}
