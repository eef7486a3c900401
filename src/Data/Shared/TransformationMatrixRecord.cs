/*
 * Describes a stored transformation matrix: title, description, scope type, parent id, and lists
 * of filters and rows. Each list is linked through EFBackingMember to a private string property
 * named in the attribute. The constructor gives empty lists, Global type and the root parent. The
 * validator checks the record's own fields and applies the row and filter validators to each
 * element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Evvovel.Core.Globals.Constants;
using FluentValidation;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    [Validator(typeof(TransformationMatrixRecordValidator))]
    public class TransformationMatrixRecord : TablePrerequisite, ITitled, IDescribed
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public TransformationMatrixType Type { get; set; }

        [DataMember]
        public System.Guid ParentId { get; set; }

        /// <summary>
        /// These defaults let a new record pass both NotNull list rules, and give it Global scope
        /// under General.RootGuid.
        /// </summary>
        public TransformationMatrixRecord()
        {
            MatrixFilters = new List<IntegrationTransformationMatrixFilter>();
            MatrixRows = new List<IntegrationTransformationMatrixRow>();
            Type = TransformationMatrixType.Global;
            ParentId = General.RootGuid;
        }


        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The backing string that the EFBackingMember attribute on MatrixRows names.
        /// </summary>
        string _storedMatrixRows { get; set; }

        /// <summary>
        /// Serialized/Unserialized (for business code to access) MatrixRows
        /// </summary>
        [DataMember]
        [EFBackingMember("_storedMatrixRows")]
        public List<IntegrationTransformationMatrixRow> MatrixRows { get; set; }

        /// <summary>
        /// The backing string that the EFBackingMember attribute on MatrixFilters names.
        /// </summary>
        string _storedMatrixFilters { get; set; }
        /// <summary>
        /// Serialized/Unserialized (for business code to access) MatrixFilters
        /// </summary>
        [DataMember]
        [EFBackingMember("_storedMatrixFilters")]
        public List<IntegrationTransformationMatrixFilter> MatrixFilters { get; set; }
    }

    /// <summary>
    /// Validator for <see cref="TransformationMatrixRecord"/>
    /// </summary>
    public class TransformationMatrixRecordValidator : AbstractValidator<TransformationMatrixRecord>
    {
        public TransformationMatrixRecordValidator()
        {
            // Both limits count characters: a 51-character title fails, and a 301-character
            // description fails.
            RuleFor(x => x.Title).NotEmpty().MaximumLength(50);
            RuleFor(x => x.Description).NotEmpty().MaximumLength(300);
            // ParentId is checked only for BusinessEntitySpecific matrices; for Global matrices
            // any ParentId is accepted.
            RuleFor(x => x.ParentId).NotEmpty().When(x=>x.Type == TransformationMatrixType.BusinessEntitySpecific);
            RuleFor(x => x.MatrixFilters).NotNull();
            RuleForEach(x=>x.MatrixFilters).SetValidator(new IntegrationTransformationMatrixFilter.IntegrationTransformationMatrixFilterValidator());
            RuleFor(x => x.MatrixRows).NotNull();
            RuleForEach(x => x.MatrixRows).SetValidator(new IntegrationTransformationMatrixRow.IntegrationTransformationMatrixRowValidator());
        }
    }
}
