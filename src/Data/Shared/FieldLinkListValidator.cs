/*
 * Validation rules for link list fields: non-empty scope, id and predefined field id, version
 * above zero, the link list data type, a known source type, and a source object unless OutputOnly.
 * The links themselves are not checked.
 */
using FluentValidation;
using System;

namespace Evvovel.Core.Data.Shared
{
    public class FieldLinkListValidator : AbstractValidator<FieldLinkList>
    {
        public FieldLinkListValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);

            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeLinkList);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

        }
    }
}
