/*
 * Tests FluentValidation rule extensions and the validators attached to model types, using
 * table-driven xUnit theories. The first theory looks up a rule-builder action by key, applies it
 * to the From property of an empty inline validator, and compares the outcome with the expected
 * validity. The second asks ValidatorAttribute for the validator of a model's runtime type, then
 * checks whether any error names the given property. Each case builds its own validator, so the
 * cases share only the static rule table.
 */
using FluentValidation;

namespace Evvovel.Core.Tests;

public class ValidationRuleTests
{
    /// <summary>
    /// The keys are the first InlineData argument, and a case that names an unknown key throws
    /// KeyNotFoundException instead of failing an assertion. Each action adds its rule to the
    /// builder it is given. The two sender entries differ only in passing null for the provider
    /// selector, and the cases expect that alone to turn "Evvovel" from valid to invalid.
    /// </summary>
    static readonly Dictionary<string, Action<IRuleBuilder<EvvovelOutboundSMSMessage, string>>> Rules = new()
    {
        ["phone"] = r => r.IsPhoneNumber(),
        ["hexColor"] = r => r.IsHexColor(),
        ["email"] = r => r.IsEmailAddress(false),
        ["noSpaces"] = r => r.HasNoLeadingOrTrailingSpaces(true, "Sender"),
        ["password"] = r => r.IsValidPassword(),
        ["sender"] = r => r.IsValidMessageProviderSender(m => m.Provider, m => m.MessagingNumberType),
        ["senderWithoutProvider"] = r => r.IsValidMessageProviderSender(null, m => m.MessagingNumberType),
    };

    [Theory]
    [InlineData("phone", "+15551234567", true)]
    [InlineData("phone", "555-1234", false)]
    [InlineData("hexColor", "#FF8800FF", true)]
    [InlineData("hexColor", "#FF8800", false)]
    [InlineData("email", "ada@example.com", true)]
    [InlineData("email", "", false)]
    [InlineData("noSpaces", "", true)]
    [InlineData("noSpaces", "Ada ", false)]
    [InlineData("password", "Str0ng!Pass", true)]
    [InlineData("password", "password", false)]
    [InlineData("sender", "Evvovel", true)]
    [InlineData("sender", "Evvo_vel", false)]
    [InlineData("senderWithoutProvider", "Evvovel", false)]
    public void EvvovelValidators_AcceptGoodValuesAndRejectBadOnes(string rule, string value, bool isValid)
    {
        // A new InlineValidator has no rules, so the result reflects only the rule that the table
        // adds.
        var validator = new InlineValidator<EvvovelOutboundSMSMessage>();
        Rules[rule](validator.RuleFor(m => m.From));
        // Provider and number type are the same for every case; they matter only to the sender
        // rules, whose selectors read them.
        var message = new EvvovelOutboundSMSMessage { From = value, Provider = MessagingNumberProvider.Mitto, MessagingNumberType = MessagingNumberType.AlphaCode };

        Assert.Equal(isValid, validator.Validate(message).IsValid);
    }

    /// <summary>
    /// Each row holds a model, a property name and whether an error on that property is expected.
    /// For example, "red" as a colour value is expected to draw an error, while "#FF0000FF" is not.
    /// </summary>
    public static TheoryData<object, string, bool> ModelRuleCases => new()
    {
        { new FieldColor { StringValue = "red" }, nameof(FieldColor.StringValue), true },
        { new FieldColor { StringValue = "#FF0000FF" }, nameof(FieldColor.StringValue), false },
        { new FieldVCard(), nameof(FieldVCard.VCardValue), true },
        { new ListRecord(), nameof(ListRecord.Values), true },
        { new ListRecord(), nameof(ListRecord.ValueInfo), true },
        { new EvvovelOutboundSMSMessage { SendingObjectType = MessageObjectTypes.Other }, nameof(EvvovelOutboundSMSMessage.SendingObjectType), true },
        { new IncomingSMSMessage { Type = IncomingMessageType.Twilio }, nameof(IncomingSMSMessage.Type), false },
        { new IncomingSMSMessage { Type = (IncomingMessageType)7 }, nameof(IncomingSMSMessage.Type), true },
        { new ChildJourney { CampaignVariables = null }, nameof(ChildJourney.CampaignVariables), true },
        { new ChildJourney { AvailableLanguages = null }, nameof(ChildJourney.AvailableLanguages), true },
        { new EvvovelTimerRecord { DaysToRun = null }, nameof(EvvovelTimerRecord.DaysToRun), true },
        { new JourneyEpisodeGroupEF { LocalizationLanguages = null }, nameof(JourneyEpisodeGroupEF.LocalizationLanguages), true },
        { new FormView { Fields = null }, nameof(FormView.Fields), true },
    };

    [Theory, MemberData(nameof(ModelRuleCases))]
    public void ModelRule_ChecksWhatItStates(object model, string property, bool fails)
    {
        var result = ValidatorAttribute.GetValidator(model).Validate(new ValidationContext<object>(model));

        // Only errors whose PropertyName matches exactly are counted, so errors on other
        // properties do not affect the outcome.
        Assert.Equal(fails, result.Errors.Any(e => e.PropertyName == property));
    }
}
