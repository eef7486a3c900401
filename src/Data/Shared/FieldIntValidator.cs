/*
 * Validation rules for integer fields: non-empty scope and id, version above zero, the int data
 * type, a known source type, a predefined field id, and a source object unless OutputOnly.
 */
using FluentValidation;
using System;

namespace Evvovel.Core.Data.Shared
{
    public class FieldIntValidator : AbstractValidator<FieldInt>
    {
        public FieldIntValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);

            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeInt);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

        }
    }
}
