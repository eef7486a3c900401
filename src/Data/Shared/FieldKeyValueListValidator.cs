/*
 * Validation rules for key/value list fields: the shared identity, version and source checks, the
 * list data type, and, unlike the int and link validators, a required value.
 */
using FluentValidation;
using System;

namespace Evvovel.Core.Data.Shared
{
    public class FieldKeyValueListValidator : AbstractValidator<FieldKeyValueList>
    {
        public FieldKeyValueListValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);

            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typeKeyValuePairList);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);
            // NotEmpty fails both a null list and a list with zero entries.
            RuleFor(x => x.KeyValueListValue).NotEmpty();
        }
    }
}
