using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents a Ingestion IntegrationIngestPromptlyRecord credentials record
    /// </summary>
    public class IntegrationIngestPromptlyArchive : IntegrationIngestPromptlyRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents a Ingestion Promptly credentials record
    /// </summary>
    [Validator(typeof(IntegrationIngestPromptlyRecordValidator))]
    public class IntegrationIngestPromptlyRecord : TablePrerequisite
    {
        /// <summary>
        /// From the SF integration business entity
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(IntegrationBusinessEntityRecord))]
        public Guid IntegrationBusinessEntityId { get; set; }
        /// <summary>
        /// From Promptly API
        /// </summary>
        [DataMember]
        public PromptlyType Type { get; set; }
        /// <summary>
        /// The username used to connect to the Promptly API
        /// </summary>
        [DataMember]
        public Guid APIUsername { get; set; }
        /// <summary>
        /// the password used to connect to the Promptly API
        /// </summary>
        [DataMember]
        public Guid APIPassword { get; set; }
        /// <summary>
        /// The App name used to connect to the Promptly API
        /// </summary>
        [DataMember]
        public string APIAppname { get; set; }
    }

    /// <summary>
    /// A <see cref="IntegrationIngestPromptlyRecord"/> Validator
    /// </summary>
    public class IntegrationIngestPromptlyRecordValidator : AbstractValidator<IntegrationIngestPromptlyRecord>
    {

        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationIngestPromptlyRecordValidator()
        {
            // The app name is a string, so NotEmpty fails on null, empty or whitespace-only
            // values.
            RuleFor(x => x.APIAppname).NotEmpty();
            // The Promptly username and password are Guids, so NotEmpty here fails only when they
            // equal Guid.Empty.
            RuleFor(x => x.APIPassword).NotEmpty();
            RuleFor(x => x.APIUsername).NotEmpty();
            // For an enum NotEmpty fails on its default value, so the type has to be set to a
            // non-default member.
            RuleFor(x => x.Type).NotEmpty();
            // The business entity link must be a non-empty Guid so the credentials belong to one
            // integration.
            RuleFor(x => x.IntegrationBusinessEntityId).NotEmpty();
        }
    }
}
