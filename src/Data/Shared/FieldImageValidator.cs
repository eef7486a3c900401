/*
 * Validation rules for image fields: identity and version checks, the image data type, a known
 * source type, and a source object unless the source is OutputOnly.
 */
using FluentValidation;
using System;

namespace Evvovel.Core.Data.Shared
{
    public class FieldImageValidator : AbstractValidator<FieldImage>
    {
        public FieldImageValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            // Version 0 and negatives fail, so the first valid version is 1.
            RuleFor(x => x.Version).GreaterThan(0);

            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeImage);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

        }
    }
}
