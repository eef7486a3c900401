/*
 * Checks messaging number records and the messages built around them. Text getters take the
 * requested language, then English, and otherwise return an error string naming what is missing.
 * Provider capabilities drive the number validator, and an outbound message takes its provider and
 * number id from a record before it validates. Keyword index items, subscriber tracking, video
 * percent and the integration matrix validator are each checked on small inputs.
 */
using Microsoft.AspNetCore.Http;
using static Evvovel.Core.Data.Shared.LocalizationLanguageCode;

namespace Evvovel.Core.Tests;

public class MessagingTests
{
    /// <summary>
    /// Fills every field the validator needs, so each case varies only provider, type and number.
    /// </summary>
    static MessagingNumberRecord Record(MessagingNumberProvider provider, MessagingNumberType type, string number) =>
        new() { Name = "Main", PrivacyPolicyUrl = "https://localhost/privacy", Provider = provider, Type = type, Number = number };

    [Fact]
    public void MessagingNumberRecord_Texts_UseLanguageThenEnglish()
    {
        var record = new MessagingNumberRecord();
        record.CoreMessages.Add(new() { Language = English, StopMessage = "stop", HelpMessage = "help" });
        record.CoreMessages.Add(new() { Language = Spanish, StopMessage = "alto", HelpMessage = "ayuda" });
        var group = new MessagingNumberMessageGroup { Name = "Group" };
        group.Messages.Add(new() { Language = English, OptInText = "join", OptInReminderText = "join now" });
        group.Messages.Add(new() { Language = Spanish, OptInText = "unir", OptInReminderText = "unir ya" });
        record.MessageGroups.Add(group);

        // With one group, GetGroup returns it even for an unknown id.
        Assert.Same(group, record.GetGroup(Guid.NewGuid()));
        Assert.Equal(Spanish, record.GetCore(Spanish).Language);
        // Spanish entries exist, so each getter returns the Spanish text.
        Assert.Equal(new[] { "unir", "unir ya", "alto", "ayuda" }, new[] { record.GetOptInText(group.Id, Spanish),
            record.GetOptInReminderText(group.Id, Spanish), record.GetStopText(Spanish), record.GetHelpText(Spanish) });
        // Japanese has no entries, so every getter falls back to English.
        Assert.Equal(new[] { "join", "join now", "stop", "help" }, new[] { record.GetOptInText(group.Id, Japanese),
            record.GetOptInReminderText(group.Id, Japanese), record.GetStopText(Japanese), record.GetHelpText(Japanese) });
    }

    [Fact]
    public void MessagingNumberRecord_NothingFits_ErrorNamesTheMissingText()
    {
        var record = new MessagingNumberRecord();
        var id = Guid.NewGuid();
        // With no messages, each getter returns an error string instead of throwing; the opt-in
        // texts name the group id and language, the core texts only the language.
        Assert.Equal($"Error: OptInText does not exist for {id}-English", record.GetOptInText(id, English));
        Assert.Equal($"Error: OptInReminder does not exist for {id}-English", record.GetOptInReminderText(id, English));
        Assert.Equal("Error: StopText does not exist for English", record.GetStopText(English));
        Assert.Equal("Error: HelpText does not exist for English", record.GetHelpText(English));
    }

    [Theory]
    [InlineData(MessagingNumberProvider.Aspect, 3, 0)]
    [InlineData(MessagingNumberProvider.Mitto, 4, 11)]
    [InlineData(MessagingNumberProvider.Unknown, 0, 0)]
    public void GetCapabilities_GivesTheTableEntryOrNone(MessagingNumberProvider provider, int types, int maxAlphaCodeLength)
    {
        // An Unknown provider has no table entry and gets empty capabilities: no types and zero
        // length.
        var capabilities = provider.GetCapabilities();
        Assert.Equal(types, capabilities.SupportedTypes.Count());
        Assert.Equal(maxAlphaCodeLength, capabilities.MaxAlphaCodeLength);
    }

    /// <summary>
    /// A dedicated number needs a leading +, the first provider has no alpha codes, the second
    /// allows up to 11 characters so the 13-character code fails, and Unknown supports nothing.
    /// </summary>
    [Theory]
    [InlineData(MessagingNumberProvider.Aspect, MessagingNumberType.Dedicated, "+15551234567", true)]
    [InlineData(MessagingNumberProvider.Aspect, MessagingNumberType.Dedicated, "15551234567", false)]
    [InlineData(MessagingNumberProvider.Aspect, MessagingNumberType.AlphaCode, "EVVOVEL", false)]
    [InlineData(MessagingNumberProvider.Mitto, MessagingNumberType.AlphaCode, "EVVOVEL", true)]
    [InlineData(MessagingNumberProvider.Mitto, MessagingNumberType.AlphaCode, "EVVOVEL-TEXTS", false)]
    [InlineData(MessagingNumberProvider.Unknown, MessagingNumberType.Dedicated, "+15551234567", false)]
    public void MessagingNumberRecordValidator_ChecksSenderAgainstProvider(MessagingNumberProvider provider, MessagingNumberType type, string number, bool valid)
    {
        Assert.Equal(valid, new MessagingNumberRecordValidator().Validate(Record(provider, type, number)).IsValid);
    }

    [Fact]
    public void OutboundAndIncomingSMS_TakeTheNumberAndValidate()
    {
        // An alpha code sender on the provider that supports alpha codes.
        var number = Record(MessagingNumberProvider.Mitto, MessagingNumberType.AlphaCode, "EVVOVEL");
        var message = new EvvovelOutboundSMSMessage { Message = "Hi", RecipientId = Guid.NewGuid(), From = "EVVOVEL", MessagingNumberType = MessagingNumberType.AlphaCode };
        var validator = new EvvovelOutboundSMSMessageValidator();
        // Without a record applied the message has no number id or provider, so it fails.
        Assert.False(validator.Validate(message).IsValid);
        // Copies the record's Id and Provider into the message.
        message.SetMessagingNumberPropreties(number);
        Assert.Equal((number.Id, MessagingNumberProvider.Mitto), (message.MessagingNumberId, message.Provider));
        Assert.True(validator.Validate(message).IsValid);

        var incoming = new IncomingSMSMessage { Message = "STOP", Type = IncomingMessageType.Vibes, ShortLongCodePhoneNumber = "+15551234567", SubscriberPhoneNumber = "+15557654321" };
        Assert.True(new IncomingSMSMessageValidator().Validate(incoming).IsValid);
        // An empty message body fails.
        incoming.Message = "";
        Assert.False(new IncomingSMSMessageValidator().Validate(incoming).IsValid);
    }

    [Fact]
    public void ShortcodeKeywordIndexItem_ComparesKeywordsWithoutCase()
    {
        var code = Guid.NewGuid();
        var items = new List<ShortcodeKeywordIndexItem> { new("STOP", code), new("help", code) };
        // Equality ignores keyword case but not the code, so "stop" under a new code is not equal.
        Assert.True(new ShortcodeKeywordIndexItem("Stop", code) == items[0]);
        Assert.NotEqual(items[0], new ShortcodeKeywordIndexItem("stop", Guid.NewGuid()));
        items.Sort();
        // Sorting is by keyword, and keywords come back in lowercase whatever case they were given
        // in.
        Assert.Equal(new[] { "help", "stop" }, items.Select(i => i.Keyword));
        // Any item compares greater than null.
        Assert.Equal(1, items[0].CompareTo(null));
    }

    [Fact]
    public void SubscriberAndReportingRecords_TakeRequestInfoDigitsAndPercent()
    {
        var context = new DefaultHttpContext();
        context.Request.Host = new HostString("localhost:5080");
        context.Request.Headers["X-Trace"] = "42";
        var info = new SubscriberBehaviorTrackigInfo();
        // Copies the host and the headers, each header written as name:value.
        info.SetHttpRequestInfo(context.Request);
        Assert.Equal("localhost:5080", info.Host);
        Assert.Contains("X-Trace:42", info.Headers);

        // Only the last five digits are kept: "+15551234567" gives "34567".
        Assert.Equal("34567", new SubscriberBehaviorOptInStatusChange("+15551234567", Guid.NewGuid()).ScrubbedPhoneNumber);

        var watched = new ReportingDataVideoWatched { TraceId = Guid.NewGuid(), EpisodeId = Guid.NewGuid(), VideoId = "v1",
            VideoWatchedStatus = ReportingDataVideoWatchedStatus.Started, EventVideoTime = 30, VideoTotalTime = 120 };
        // 30 of 120 seconds is 25 percent.
        Assert.Equal(25m, watched.CalculatePercent());
        Assert.True(new ReportingDataVideoWatchedValidator().Validate(watched).IsValid);
        watched.VideoTotalTime = 0;
        // A total time of zero fails validation.
        Assert.False(new ReportingDataVideoWatchedValidator().Validate(watched).IsValid);
    }

    /// <summary>
    /// 130 of 120 caps at 100, a negative time floors at 0, and a zero total gives 0 instead of
    /// dividing by zero.
    /// </summary>
    [Theory]
    [InlineData(130, 120, 100)]
    [InlineData(-1, 120, 0)]
    [InlineData(30, 0, 0)]
    public void ReportingDataVideoWatched_CalculatePercent_StaysWithinBounds(int time, int total, int percent)
    {
        Assert.Equal((decimal)percent, new ReportingDataVideoWatched { EventVideoTime = time, VideoTotalTime = total }.CalculatePercent());
    }

    [Fact]
    public void IntegrationPlugIns_DescribedForUi_AndMatrixValidated()
    {
        var inputs = new List<string> { "Date" };
        // Create copies Type and ExpectedInputs from a plug-in into an object for the UI layer,
        // keeping the same list.
        var filter = IntegrationFilter_OnlyUsedForSerilizationToUiLayer.Create(new DateFilter { Type = IntegrationTransformationFilterType.DateGreaterThanToday, ExpectedInputs = inputs });
        var transformation = IntegrationTransformation_OnlyUsedForSerializationToUiLayer.Create(new DirectMap { Type = IntegrationTransformationType.TransformDirectMap, ExpectedInputs = inputs });
        Assert.Equal((IntegrationTransformationFilterType.DateGreaterThanToday, inputs), (filter.Type, filter.ExpectedInputs));
        Assert.Equal((IntegrationTransformationType.TransformDirectMap, inputs), (transformation.Type, transformation.ExpectedInputs));

        var input = new IntegrationTransformationMatrixRowInput { InputFieldName = "Column A", TransformationFieldName = "Date" };
        var matrix = new TransformationMatrixRecord { Title = "Matrix", Description = "Imports" };
        // The filter and the row share one input object, so emptying its name below makes both
        // fail.
        matrix.MatrixFilters.Add(new() { Name = "Future", Filter = filter.Type, Inputs = { input } });
        matrix.MatrixRows.Add(new() { Name = "Row", Transformation = transformation.Type, OutPutField = IntegrationTransformFinalOutputField.TraceId, Inputs = { input } });
        var validator = new TransformationMatrixRecordValidator();
        Assert.True(validator.Validate(matrix).IsValid);
        input.InputFieldName = "";
        matrix.MatrixFilters[0].Filter = IntegrationTransformationFilterType.Unknown;
        // Emptying the name and setting the filter to Unknown give three errors, named by property
        // path, filter first and then row.
        Assert.Equal(new[] { "MatrixFilters[0].Filter", "MatrixFilters[0].Inputs[0].InputFieldName", "MatrixRows[0].Inputs[0].InputFieldName" },
            validator.Validate(matrix).Errors.Select(e => e.PropertyName));
    }

    // The caller's own filter and transformation plug-ins.
    class DateFilter : IIntegrationFilter
    {
        public IntegrationTransformationFilterType Type { get; set; }
        public List<string> ExpectedInputs { get; set; } = new();
        public List<IntegrationLookupDictionaryInfo> FilterLookupDataDescription { get; set; } = new();
        /// <summary>
        /// Returns an empty output; the test needs only Type and ExpectedInputs.
        /// </summary>
        public Task<IntegrationTransformationFilterOutput> ShouldWeIgnoreAsync(string filterName, Dictionary<string, string> inputs, Dictionary<string, Dictionary<string, string>> filterLookupData,
            int rowNumber, IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId) =>
            Task.FromResult(new IntegrationTransformationFilterOutput());
    }

    class DirectMap : IIntegrationTransformation
    {
        public IntegrationTransformationType Type { get; set; }
        public List<string> ExpectedInputs { get; set; } = new();
        public List<IntegrationLookupDictionaryInfo> TransformationLookupDataDescription { get; set; } = new();
        /// <summary>
        /// Returns an empty output; the test needs only Type and ExpectedInputs.
        /// </summary>
        public Task<IntegrationTransformationOutput> TransformAsync(string filterName, Dictionary<string, string> inputs, Dictionary<string, Dictionary<string, string>> transformationLookupData,
            IntegrationBusinessEntityRecord entityRecord, Guid integrationTraceId, int rowNumber) =>
            Task.FromResult(new IntegrationTransformationOutput());
    }
}
