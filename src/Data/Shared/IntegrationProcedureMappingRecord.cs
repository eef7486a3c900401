using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents an archived procedure mapping
    /// </summary>
    public class IntegrationProcedureMappingArchive : IntegrationProcedureMappingRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents a mapping of a procedure to a child journey
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    [Validator(typeof(IntegrationProcedureMappingRecordValidator))]
    public class IntegrationProcedureMappingRecord : TablePrerequisite
    {
        /// <summary>
        /// The integration business entity the mapping belongs to
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(IntegrationBusinessEntityRecord))]
        public Guid IntegrationBusinessEntityRecordId { get; set; }
        /// <summary>
        /// The LocationId
        /// </summary>
        [DataMember]
        public string LocationId { get; set; }
        /// <summary>
        /// The ProcedureCode
        /// </summary>
        [DataMember]
        public string ProcedureCode { get; set; }
        /// <summary>
        /// The Provider
        /// </summary>
        [DataMember]
        public string Provider { get; set; }
        /// <summary>
        /// The ChildJourneyId
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(ChildJourney))]
        public Guid ChildJourneyId { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationProcedureMappingRecord()
        {
            // Each matching field defaults to "*", so a mapping created without setting them still
            // passes the NotEmpty rules below.
            Provider = "*";
            // With all three fields left at "*", the only value that must be set before saving is
            // ChildJourneyId.
            ProcedureCode = "*";
            // The location id defaults to "*" in the same way as the provider and procedure code.
            LocationId = "*";
        }
    }

    /// <summary>
    /// A Validator for <see cref="IntegrationProcedureMappingRecord"/>
    /// </summary>
    public class IntegrationProcedureMappingRecordValidator : AbstractValidator<IntegrationProcedureMappingRecord>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationProcedureMappingRecordValidator()
        {
            // NotEmpty fails on null, empty or whitespace, so clearing a field to blank is
            // rejected; "*" must be put back instead.
            RuleFor(x => x.Provider).NotEmpty();
            RuleFor(x => x.ProcedureCode).NotEmpty();
            RuleFor(x => x.LocationId).NotEmpty();
            // The child journey the mapping leads to must be a non-empty Guid.
            RuleFor(x => x.ChildJourneyId).NotEmpty();
        }
    }
}
