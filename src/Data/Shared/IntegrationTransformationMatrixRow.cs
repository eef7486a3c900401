using FluentValidation;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// Represents a individual row used for transformation in the Integration project.
	/// </summary>
	[DataContract]
	[EvvovelEFDataType]
	public class IntegrationTransformationMatrixRow : INamed
	{
		/// <summary>
		/// Ctor
		/// </summary>
		public IntegrationTransformationMatrixRow()
		{
			// Both collections start empty rather than null, so a new row already passes the
			// NotNull rules in the validator.
			Inputs = new List<IntegrationTransformationMatrixRowInput>();
			// TransformLookupData uses the same shape as the filter lookup: outer key is an
			// input's TransformationFieldName, inner key the name of another input, inner value
			// the field's value there.
			TransformLookupData = new();
		}
		/// <inheritdoc/>
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// The excel rows we use as input to make calculations from.
		/// </summary>
		[DataMember]
		public List<IntegrationTransformationMatrixRowInput> Inputs { get; set; }
		/// <summary>
		/// Used in transformation, allows for matching getting a group of data to transform against. Supports looking up multiple axis: one of {excel row value} or all of {other inputs}
		/// The outer key is the <see cref="IntegrationTransformationMatrixRowInput.TransformationFieldName"/> the inner key is the name of another <see cref="IntegrationTransformationMatrixRowInput"/> and the inner value
		/// is the value of the <see cref="IntegrationTransformationMatrixRowInput.TransformationFieldName"/> at the <see cref="IntegrationTransformationMatrixRowInput"/>.
		/// </summary>
		[DataMember]
		public Dictionary<string, Dictionary<string, string>> TransformLookupData { get; set; }
        /// <summary>
		/// How the final value is derived from the <see cref="TransformLookupData"/>
		/// </summary>
		[DataMember]
		[Obsolete("Use Transformation instead.")]
		public List<IntegrationTransformationType> Transformations { get; set; }
        /// <summary>
        /// How the final value is derived from the <see cref="TransformLookupData"/>
        /// </summary>
        [DataMember]
        public IntegrationTransformationType Transformation { get; set; }
		/// <summary>
		/// The name of the final output field
		/// </summary>
		[DataMember]
		public IntegrationTransformFinalOutputField OutPutField { get; set; }

        /// <summary>
        /// Validator
        /// </summary>
        public class IntegrationTransformationMatrixRowValidator : AbstractValidator<IntegrationTransformationMatrixRow>
		{
			/// <summary>
			/// Ctor
			/// </summary>
			public IntegrationTransformationMatrixRowValidator()
			{
				// Row names follow the same rule as filter names: non-blank and at most 50
				// characters.
				RuleFor(x => x.Name).NotEmpty().MaximumLength(50);
				RuleFor(x => x.Transformation).NotNull();
				// An empty Inputs list is allowed; only a null list fails.
				RuleFor(x => x.Inputs).NotNull();
                // Every input must name both its spreadsheet column and its transformation field,
                // even when NoTransformation is set on it.
                RuleForEach(x => x.Inputs).SetValidator(new IntegrationTransformationMatrixRowInputValidator());
				// The lookup table may be empty but must not be null.
				RuleFor(x => x.TransformLookupData).NotNull();
				// OutPutField is checked with NotEmpty, so for an enum the default value is
				// rejected and a real output field must be chosen.
				RuleFor(x => x.OutPutField).NotEmpty();
			}
		}
	}

	/// <summary>
	/// The individual Components use to derive at a final value in <see cref="IntegrationTransformationMatrixRow"/>
	/// </summary>
	[DataContract]
	[EvvovelEFDataType]
	public class IntegrationTransformationMatrixRowInput
	{
		/// <summary>
		/// Field name for Excel column that contains the input value.
		/// </summary>
		[DataMember]
		public string InputFieldName { get; set; }
		/// <summary>
		/// The name of the table used for lookup. This will be the name of <see cref="IntegrationTransformationMatrixRow.TransformLookupData"/>
		/// </summary>
		[DataMember]
		public string TransformationFieldName { get; set; }
		/// <summary>
		/// If this is true, no lookup will be performed on this row; the input value will be used AS IS in the 
		/// final transformation of the row.
		/// </summary>
		[DataMember]
		public bool NoTransformation { get; set; }
    }

    /// <summary>
    /// Validator for <see cref="IntegrationTransformationMatrixRowInput"/>
    /// </summary>
    public class IntegrationTransformationMatrixRowInputValidator : AbstractValidator<IntegrationTransformationMatrixRowInput>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationTransformationMatrixRowInputValidator()
        {
            // The spreadsheet column name is required because the input value is read from that
            // column.
            RuleFor(x => x.InputFieldName).NotEmpty();
            // The transformation field name is required because it is the key into the lookup data
            // of the row or filter that holds this input.
            RuleFor(x => x.TransformationFieldName).NotEmpty();
        }
    }
}
