using FluentValidation;
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// JourneyExecutionLogRecord class
    /// </summary>
    [DataContract]
    [Validator(typeof(JourneyExecutionLogRecordValidator))]
    [EvvovelEFDataType]
    public class JourneyExecutionLogRecord : TablePrerequisite
    {
        /// <summary>
        /// The MessagingNumberRecord this applies to.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(MessagingNumberRecord), false)]
        public Guid MessagingNumberId { get; set; }

        /// <summary>
        /// The subscriber.
        /// </summary>
        [DataMember]
        public Guid SubscriberId { get; set; }

        /// <summary>
        /// The episode id.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(ChildJourney), false)]
        public Guid JourneyId { get; set; }

        /// <summary>
        /// The trace id.
        /// </summary>
        [DataMember]
        public Guid TraceId { get; set; }

        /// <summary>
        /// The logged information.
        /// </summary>
        [DataMember]
        public string Info { get; set; }

        /// <summary>
        /// The node involved in this log message (if any)
        /// </summary>
        [DataMember]
        public string NodeName { get; set; }

        /// <summary>
        /// The BelvaVio version (if any)
        /// </summary>
        [DataMember]
        public string SFVersion { get; set; }
    }

    /// <summary>
    /// <see cref="JourneyExecutionLogRecord"/> validator
    /// </summary>
    public class JourneyExecutionLogRecordValidator : AbstractValidator<JourneyExecutionLogRecord>
    {
        /// <summary>
        /// Only the text and the subscriber are required; an empty Guid for the journey, number or
        /// trace id still passes.
        /// </summary>
        public JourneyExecutionLogRecordValidator()
        {
            RuleFor(x => x.Info)
                .NotEmpty();
            RuleFor(x => x.SubscriberId)
                .NotEmpty();
        }
    }
}
