using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents a Ingestion log
    /// </summary>
    public class IntegrationLogArchive : IntegrationLogRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents a Ingestion log
    /// </summary>
    [Validator(typeof(IntegrationLogRecordValidator))]
    public class IntegrationLogRecord : TablePrerequisite
    {
        /// <summary>
        /// The id of the record that generated the log 
        /// </summary>
		[DataMember]
		public Guid IntegrationTraceId { get; set; }
        /// <summary>
        /// The phase that the log is generated at
        /// </summary>
		[DataMember]
		public IntegrationPhase Phase { get; set; }
        /// <summary>
        /// The Log level
        /// </summary>
		[DataMember]
		public IntegrationLogType Type { get; set; }
        /// <summary>
        /// The informaiton of the log
        /// </summary>
		[DataMember]
		public string Info { get; set; }
        /// <summary>
        /// The row in the excel file
        /// </summary>
        [DataMember]
        public int Row { get; set; }
        /// <summary>
        /// The node it was generated in
        /// </summary>
        [DataMember]
        public string NodeName { get; set; }
        /// <summary>
        /// The version of the code that generated the log
        /// </summary>
        [DataMember]
        public string SFVersion { get; set; }
    }

    /// <summary>
    /// A <see cref="IntegrationLogRecord"/> Validator
    /// </summary>
    public class IntegrationLogRecordValidator : AbstractValidator<IntegrationLogRecord>
    {

        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationLogRecordValidator()
        {
            // The code version and node name are required so each log line can be tied to what
            // produced it and where it ran.
            RuleFor(x => x.SFVersion).NotEmpty();
            RuleFor(x => x.NodeName).NotEmpty();
            // Info must hold text; NotEmpty rejects null, empty and whitespace-only messages.
            RuleFor(x => x.Info).NotEmpty();
            // Phase is an enum, so NotEmpty fails on its default value and every log must name a
            // non-default phase.
            RuleFor(x => x.Phase).NotEmpty();
            // The trace id must be a non-empty Guid so the log can be grouped with the record that
            // generated it.
            RuleFor(x => x.IntegrationTraceId).NotEmpty();
        }
    }
}
