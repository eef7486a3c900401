using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents an archived integration business entity record
    /// </summary>
    [EvvovelEFDataType]
    public class IntegrationBusinessEntityArchive : IntegrationBusinessEntityRecord, IArchiveDeletedItem
    {
        /// <inheritdoc/>
        [DataMember]
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Represents the integration settings of a business entity
    /// </summary>
    [Validator(typeof(IntegrationBusinessEntityRecordValidator))]
    [DataContract]
    [EvvovelEFDataType]
    public class IntegrationBusinessEntityRecord : TablePrerequisite
    {
        /// <summary>
        /// The business entity the integration belongs to
        /// </summary>
        [EvvovelIdReference(typeof(BusinessEntity))]
        [DataMember]
        public Guid BusinessEntityId { get; set; }
        /// <summary>
        /// Whether the integration is active
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// The transformation matrix used by the integration
        /// </summary>
        [EvvovelIdReference(typeof(TransformationMatrixRecord))]
        [DataMember]
        public Guid MatrixId { get; set; }
        /// <summary>
        /// Whether the integration runs in test mode
        /// </summary>
        [DataMember]
        public bool TestMode { get; set; }
        /// <summary>
        /// Whether the transform input is written to storage
        /// </summary>
        [DataMember]
        public bool WriteTransformInputToStorage { get; set; }
        /// <summary>
        /// The SF identifier of the integration
        /// </summary>
        [DataMember]
        public Guid SFID { get; set; }
        /// <summary>
        /// The key used to access the integration
        /// </summary>
        [DataMember]
        public Guid APIKey { get; set; }
        /// <summary>
        /// How data enters the integration
        /// </summary>
        [DataMember]
        public IntegrationEntryMethod EntryMethod { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationBusinessEntityRecord()
        {
            // A fresh SF identifier is generated for each new record, so it already passes the
            // non-empty rule below without being set by hand.
            SFID = Guid.NewGuid();
            // The key is likewise a new random Guid per record; loading a stored record replaces
            // both generated values.
            APIKey = Guid.NewGuid();
            // New integrations start in test mode, and IsActive keeps its default of false, so a
            // newly created integration has to be switched out of test mode explicitly.
            TestMode = true;
        }
    }

    /// <summary>
    /// A Validator for <see cref="IntegrationBusinessEntityRecord"/>
    /// </summary>
    public class IntegrationBusinessEntityRecordValidator : AbstractValidator<IntegrationBusinessEntityRecord>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationBusinessEntityRecordValidator()
        {
            // The owning business entity must be a non-empty Guid.
            RuleFor(x => x.BusinessEntityId).NotEmpty();
            // EntryMethod is an enum, so NotEmpty rejects its default value and a record cannot be
            // saved until an entry method is chosen.
            RuleFor(x => x.EntryMethod).NotEmpty();
            // The constructor fills APIKey and SFID, so these rules mainly fail when a caller or a
            // load sets them to Guid.Empty.
            RuleFor(x => x.APIKey).NotEmpty();
            RuleFor(x => x.SFID).NotEmpty();
            RuleFor(x => x.EntryMethod).NotEmpty();
        }
    }
}
