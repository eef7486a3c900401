using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents a Ingestion ModMed credentials record
    /// </summary>
    public class IntegrationIngestModMedArchive : IntegrationIngestModMedRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents a Ingestion ModMed credentials record
    /// </summary>
    [Validator(typeof(IntegrationIngestModMedRecordValidator))]
    public class IntegrationIngestModMedRecord : TablePrerequisite
    {
        /// <summary>
        /// From the SF integration business entity
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(IntegrationBusinessEntityRecord))]
        public Guid IntegrationBusinessEntityId { get; set; }
        /// <summary>
        /// The username used to connect to the API
        /// </summary>
        [DataMember]
        public string APIUsername { get; set; }
        /// <summary>
        /// the password used to connect to the API
        /// </summary>
        [DataMember]
        public string APIPassword { get; set; }
        /// <summary>
        /// The Key used to connect to the ModMed API
        /// </summary>
        [DataMember]
        public string APIKey { get; set; }
        /// <summary>
        /// The URL segment to the specific ModMed endpoint.
        /// </summary>
        [DataMember]
        public string APIURLSegment { get; set; }
    }

    /// <summary>
    /// A Validator for an integration ingest modmed record
    /// </summary>
    public class IntegrationIngestModMedRecordValidator : AbstractValidator<IntegrationIngestModMedRecord>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationIngestModMedRecordValidator()
        {
            // FluentValidation's NotEmpty rejects Guid.Empty for Guid properties, so the
            // credentials must point at an actual integration business entity.
            RuleFor(x => x.IntegrationBusinessEntityId).NotEmpty();
            // For strings NotEmpty rejects null, the empty string and whitespace-only values, so
            // each of these connection details has to carry real text.
            RuleFor(x => x.APIUsername).NotEmpty();
            RuleFor(x => x.APIPassword).NotEmpty();
            RuleFor(x => x.APIKey).NotEmpty();
            // The URL segment is required as well, since credentials alone do not identify which
            // endpoint to call.
            RuleFor(x => x.APIURLSegment).NotEmpty();
        }
    }
}
