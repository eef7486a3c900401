using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Row information used for filtering rows during the integration transformation process.
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class IntegrationTransformationMatrixFilter : INamed
	{
		/// <summary>
		/// Ctor
		/// </summary>
		public IntegrationTransformationMatrixFilter()
		{
			// Inputs and FilterLookupData start empty rather than null, so a new filter already
			// passes the NotNull rules in the validator.
			Inputs = new List<IntegrationTransformationMatrixRowInput>();
            // The outer key is an input's TransformationFieldName and the inner dictionary maps
            // the name of another input to that field's value there.
            FilterLookupData = new();
        }
		/// <inheritdoc/>
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// The fields filtered on, and in which way.
		/// </summary>
		[DataMember]
		public IntegrationTransformationFilterType Filter { get; set; }
        /// <summary>
        /// Used in filtering, allows for matching getting a group of data to filter against. Supports looking up multiple axis: one of {excel row value} or all of {other inputs}
        /// The outer key is the <see cref="IntegrationTransformationMatrixRowInput.TransformationFieldName"/> the inner key is the name of another <see cref="IntegrationTransformationMatrixRowInput"/> and the inner value
        /// is the value of the <see cref="IntegrationTransformationMatrixRowInput.TransformationFieldName"/> at the <see cref="IntegrationTransformationMatrixRowInput"/>.
        /// </summary>
        [DataMember]
        public Dictionary<string, Dictionary<string, string>> FilterLookupData { get; set; }
        /// <summary>
        /// The excel rows we use as input to make calculations from.
        /// </summary>
        [DataMember]
		public List<IntegrationTransformationMatrixRowInput> Inputs { get; set; }

        /// <summary>
        /// Validate's the <see cref="IntegrationTransformationMatrixFilter"/>
        /// </summary>
        public class IntegrationTransformationMatrixFilterValidator : AbstractValidator<IntegrationTransformationMatrixFilter>
        {
            /// <summary>
            /// Ctor
            /// </summary>
            public IntegrationTransformationMatrixFilterValidator()
            {
                // Names must be non-blank text of at most 50 characters.
                RuleFor(x => x.Name).NotEmpty().MaximumLength(50);
                // Filter is an enum, so NotEmpty rejects its default value and the filtering mode
                // must be set explicitly.
                RuleFor(x => x.Filter).NotEmpty();
                // An empty Inputs list passes; only null fails.
                RuleFor(x => x.Inputs).NotNull();
                // Each input is checked with the row input validator, so every entry needs both an
                // input field name and a transformation field name.
                RuleForEach(x => x.Inputs).SetValidator(new IntegrationTransformationMatrixRowInputValidator());
                // Like Inputs, the lookup table may be empty but must not be null.
                RuleFor(x => x.FilterLookupData).NotNull();
            }
        }
	}
}
