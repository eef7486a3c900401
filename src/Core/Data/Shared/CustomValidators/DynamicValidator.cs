/*
 * A FluentValidation validator for any model type that defines no rules.
 */
using FluentValidation;

namespace Core.Data.Shared.CustomValidators
{
    internal class DynamicValidator<TModel> : AbstractValidator<TModel>
    {
        public DynamicValidator()
        {
        }
    }
}
