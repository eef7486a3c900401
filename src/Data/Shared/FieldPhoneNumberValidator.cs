/*
 * Validation rules for phone number fields: the shared identity, version and source checks, the
 * phone-number data type, and a format check on the stored string.
 */
using FluentValidation;
using System;

namespace Evvovel.Core.Data.Shared
{
    public class FieldPhoneNumberValidator : AbstractValidator<FieldPhoneNumber>
    {
        public FieldPhoneNumberValidator()
        {
            RuleFor(x => x.Scope).NotEmpty();
            RuleFor(x => x.Version).GreaterThan(0);

            RuleFor(x => x.Id).NotEmpty().WithMessage("Field VariableId is empty.");

            RuleFor(x => x.DataType).Equal(VariableFieldDataTypes.typePhoneNumber);
            RuleFor(x => x.VariableSourceType).NotEqual(VariableSourceType.Unknown);
            RuleFor(x => x.PredefinedFieldId).NotEmpty();
            RuleFor(x => x.VariableSourceObjectId).NotEmpty().When(c => c.VariableSourceType != VariableSourceType.OutputOnly);

            // This is the only rule on the stored value; the int and link validators have none.
            RuleFor(x => x.StringValue).IsPhoneNumber();
        }
    }
}
