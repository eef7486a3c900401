/*
 * Extension methods on FluentValidation rule builders that add reusable checks for phone numbers,
 * hex colors, emails, whitespace, message senders, business-entity internal ids and passwords.
 * Each method adds rules to the builder it is given and returns it for chaining. Several register
 * a Custom callback that adds failures at validation time. IsValidMessageProviderSender reads the
 * provider and number type from the instance through selector expressions and checks the sender
 * against that provider's capabilities.
 */
using FluentValidation;
using FluentValidation.Validators;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Evvovel.Core.Data.Shared
{
    public static class EvvovelValidators
    {
        public static IRuleBuilderOptions<T, string> IsPhoneNumber<T>(this IRuleBuilder<T, string> ruleBuilder)
        {
            // The regex set below also demands the '+' prefix, so the StartsWith check only adds
            // its own failure message.
            ruleBuilder
                .NotNull()
                .NotEmpty()

                // Ensure the number starts with the international prefix
                .Must(str => str != null)
                .Must(str => (str ?? "").StartsWith("+"));

            // Ensure the number is correcty formatted
            return ruleBuilder.SetValidator(new RegularExpressionValidator<T>(@"^[\+][\d]{7,15}$"));
        }

        public static IRuleBuilder<T, string> IsHexColor<T>(this IRuleBuilder<T, string> ruleBuilder)
        {
            // Only the length of 9 and the leading '#' are checked, e.g. "#FF00AACC"; the
            // characters after '#' are not checked here.
            ruleBuilder
            .NotNull()
            .NotEmpty()
            .Length(9)
            .Must(str => str != null)
            .Must(str => (str ?? "").StartsWith("#"))
            ;

            return ruleBuilder;
        }

        public static IRuleBuilder<T, string> IsEmailAddress<T>(this IRuleBuilder<T, string> ruleBuilder, bool allowEmpty)
        {
            // Spacing is checked before the email format, and with allowEmpty false an empty
            // address fails NotEmpty.
            return ruleBuilder.HasNoLeadingOrTrailingSpaces(allowEmpty, "Email").EmailAddress(EmailValidationMode.AspNetCoreCompatible);
        }

        public static IRuleBuilder<T, string> HasNoLeadingOrTrailingSpaces<T>(this IRuleBuilder<T, string> ruleBuilder, bool allowEmpty, string propertyName)
        {
            if (!allowEmpty)
            {
                ruleBuilder.NotEmpty();
            }

            ruleBuilder.Custom((val, context) =>
            {
                if (!string.IsNullOrEmpty(val))
                {
                    if (val.StartsWith(" "))
                    {
                        context.AddFailure($"{propertyName} {val} must not have any leading spaces");
                    }
                    else if (val.EndsWith(" "))
                    {
                        context.AddFailure($"{propertyName} {val} must not have any trailing spaces");
                    }
                }
            });

            return ruleBuilder;
        }

        public static IRuleBuilder<MessagingNumberRecord, string> IsValidTextMessageSender(this IRuleBuilder<MessagingNumberRecord, string> ruleBuilder)
        {
            // Binds the selectors to MessagingNumberRecord's own Provider and Type properties.
            return ruleBuilder.IsValidMessageProviderSender(providerSelector: m => m.Provider, typeSelector: m => m.Type);
        }

        public static IRuleBuilder<T, string> IsValidMessageProviderSender<T>(this IRuleBuilder<T, string> ruleBuilder, Expression<Func<T, MessagingNumberProvider>> providerSelector, Expression<Func<T, MessagingNumberType>> typeSelector)
        {
            // Checks run in a fixed order, and hasError keeps every later check from adding a
            // failure, so at most one message comes from the checks that follow the selector
            // checks.
            ruleBuilder.Custom((val, context) =>
            {
                var hasError = false;
                if (typeSelector == null)
                {
                    hasError = true;
                    context.AddFailure("Unable to determine messaging number type for validation of the message sender.");
                }

                if (!hasError && providerSelector == null)
                {
                    hasError = true;
                    context.AddFailure("Unable to determine provider for validation of the message sender.");
                }

                // A missing selector cannot be compiled below, so stop at the failure above.
                if (hasError) return;

                // The selector expressions are compiled on each validation call and then run
                // against the instance.
                var provider = providerSelector.Compile()(context.InstanceToValidate);

                if (!hasError && provider == MessagingNumberProvider.Unknown)
                {
                    hasError = true;
                    context.AddFailure($"Messaging Number Provider must be defined");
                }

                var type = typeSelector.Compile()(context.InstanceToValidate);

                // The capabilities supply the supported number types, the maximum alpha code
                // length and an optional alpha code pattern used below.
                var capabilities = provider.GetCapabilities();

                if (!hasError && !capabilities.SupportedTypes.Contains(type))
                {
                    hasError = true;
                    context.AddFailure($"Provider {provider} does not support sending messages for type: {type}");
                }

                // we don't care if its null or empty for alpha codes
                if (!(typeof(T) == typeof(MessagingNumberRecord) && type == MessagingNumberType.AlphaCode))
                {
                    if (!hasError && string.IsNullOrEmpty(val))
                    {
                        hasError = true;
                        context.AddFailure($"The value used for sending messages must not be null or empty");
                    }
                }

                // Accepts '+' followed by 4 to 15 digits, so "+12345" counts as a number and skips
                // the checks below.
                var isE164 = Regex.IsMatch(val ?? "", @"^\+\d{4,15}$");

                if (!hasError && !isE164)
                {
                    // special case for alpha codes
                    if (type == MessagingNumberType.AlphaCode)
                    {
                        // A null or empty alpha code passes both checks; a longer one than
                        // MaxAlphaCodeLength fails before the pattern is tried.
                        if (val?.Length > capabilities.MaxAlphaCodeLength)
                        {
                            context.AddFailure($"The lengths of the alphanumeric code {val} must be <= {capabilities.MaxAlphaCodeLength} for provider {provider}.");
                        }
                        else if (!string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(capabilities.SupportedAlphaCodeRegex) && !Regex.IsMatch(val, capabilities.SupportedAlphaCodeRegex))
                        {
                            context.AddFailure($"The alphanumeric code {val} has invalid characters for provider {provider}.");
                        }
                    }
                    else
                    {
                        // Here val cannot be null, since a null value already failed above.
                        // Digit-only senders such as "5551234" get the missing '+' message, and
                        // anything else counts as alphanumeric, which this type does not accept.
                        if (Regex.IsMatch(val, @"^\d{4,15}$"))
                        {
                            context.AddFailure($"The text message sender " + val + " is an numeric value but does not start with '+' which is required.");
                        }
                        else
                        {
                            context.AddFailure($"The text message sender {val} is an alphanumeric value and the provider {provider} does not support this.");
                        }
                    }
                }
            });

            return ruleBuilder;
        }

        public static IRuleBuilder<BusinessEntity, int> IsBusinessEntityInternalId(this IRuleBuilder<BusinessEntity, int> ruleBuilder)
        {
            ruleBuilder
                .InclusiveBetween(10000000, 99999999);

            // The pattern finds four or more equal digits in a row: 12222345 fails, while 12223345
            // passes.
            ruleBuilder.Custom((val, context) =>
            {
                if (Regex.IsMatch(val.ToString(), @"(\d)\1{3,}"))
                {
                    context.AddFailure($"The internal id must not have the same digits repeat more than 4 times in a row");
                }
            });

            return ruleBuilder;
        }

        /// <summary>
        /// Requires 8 to 64 characters with an upper-case letter, a lower-case letter, a digit and
        /// one of the listed symbols, and rejects any character three times in a row ("aaa"),
        /// though "aa" is allowed.
        /// </summary>
        public static IRuleBuilderOptions<T, string> IsValidPassword<T>(this IRuleBuilder<T, string> ruleBuilder)
        {
            ruleBuilder
                .NotNull()
                .NotEmpty();

            // Ensure the pasword meets criteria
            return ruleBuilder.SetValidator(new RegularExpressionValidator<T>(@"^(?!.*(.)\1{2,})(?=.*[A-Z])(?=.*[a-z])(?=.*\d)(?=.*[!@#$%^&*()\-_=+]).{8,64}$"));
        }
    }
}
