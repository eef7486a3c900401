using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents a Ingestion Nextech SQL credentials record
    /// </summary>
    [EvvovelEFDataType]
    public class IntegrationIngestNextechSQLArchive : IntegrationIngestNextechSQLRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents a Ingestion Nextech SQL credentials record
    /// </summary>
    [EvvovelEFDataType]
    [Validator(typeof(IntegrationIngestNextechSQLRecordValidator))]
    [DataContract]
    public class IntegrationIngestNextechSQLRecord : TablePrerequisite
    {
        /// <summary>
        /// From the SF integration business entity
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(IntegrationBusinessEntityRecord))]
        public Guid IntegrationBusinessEntityId { get; set; }
        /// <summary>
        /// The Practice location name used to connect to the SQL Server Database.
        /// </summary>
        [DataMember]
        public string PracticeLocationName { get; set; }
        /// <summary>
        /// The username used to connect to the SQL Server Database.
        /// </summary>
        [DataMember]
        public string SQLUsername { get; set; }
        /// <summary>
        /// the password used to connect to the SQL Server Database.
        /// </summary>
        [DataMember]
        public string SQLPassword { get; set; }
        /// <summary>
        /// The ConnectionString to the Database.
        /// </summary>
        [DataMember]
        public string ConnectionString { get; set; }
    }

    /// <summary>
    /// A Validator for an integration ingest nextech SQL record
    /// </summary>
    public class IntegrationIngestNextechSQLRecordValidator : AbstractValidator<IntegrationIngestNextechSQLRecord>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationIngestNextechSQLRecordValidator()
        {
            // Only the three SQL connection values are checked here; NotEmpty fails on null, empty
            // or whitespace-only text for each of them.
            RuleFor(x => x.SQLUsername).NotEmpty();
            RuleFor(x => x.SQLPassword).NotEmpty();
            // The connection string is required alongside the username and password, so a record
            // cannot be saved with credentials but nowhere to connect.
            RuleFor(x => x.ConnectionString).NotEmpty();
        }
    }
}
