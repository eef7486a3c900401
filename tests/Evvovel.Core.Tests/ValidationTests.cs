/*
 * Exercises ValidationRunner and its helper classes against in-memory repositories: attached
 * inline validators, serialization round trips, checks that referenced ids exist, and per-type
 * custom validators. Each test puts readers, validators, comparers or serialization types into the
 * runner's static registries, runs a check, and asserts on the results it returns. Dispose removes
 * those registrations for a fixed list of types, which keeps one test's setup out of the next. It
 * clears no readers, so each test registers the readers it needs before running any checks.
 */
using Evvovel.Core.Data.Shared.Validators;
using Evvovel.Core.Globals.Constants;
using Evvovel.Core.Helpers;
using FluentValidation;
using static Evvovel.Core.Data.Shared.LocalizationLanguageCode;

namespace Evvovel.Core.Tests;

public class ValidationTests : IDisposable
{
    /// <summary>
    /// These ids are created once per test run and shared by the stored records and the CustomCases
    /// rows, so a valid row can point at a record that the custom theory stores under the same id.
    /// The Bare ids name stored records that have no localization data or languages.
    /// </summary>
    static readonly Guid RoleId = Guid.NewGuid(), NurseRoleId = Guid.NewGuid(), GroupId = Guid.NewGuid(), EpisodeGroupId = Guid.NewGuid(), EpisodeId = Guid.NewGuid(), JourneyId = Guid.NewGuid(), NumberId = Guid.NewGuid(), BareJourneyId = Guid.NewGuid(), BareEpisodeGroupId = Guid.NewGuid();

    // The runner's registries are static: drop what a test registered.
    public void Dispose()
    {
        // A type registered by a test but missing from this list keeps its registration for every
        // later test.
        foreach (var type in new[] { typeof(BusinessEntity), typeof(ChildJourney), typeof(Journey), typeof(JourneyEpisodeTemplate_Video), typeof(JourneyEpisodeGroupEF), typeof(JourneyGroupEF), typeof(SFUser), typeof(VideoLibraryRecord), typeof(ListRecord), typeof(RoleManagementRecord) })
        {
            ValidationRunner.RemoveCustomValidators(type);
            ValidationRunner.RemoveFutureValidators(type);
            ValidationRunner.RemoveObjectComparer(type);
            ValidationRunner.RemoveTypeToValidate(type);
            ValidationRunner.RemoveSerializationType(type, SerializationType.Json);
        }
        ValidationRunner.LookupVideosByInternalId = null;
    }

    /// <summary>
    /// Registers a new empty repository as the runner's reader for T and returns that same
    /// instance, so the test can add the records the checks will read.
    /// </summary>
    static InMemoryRepository<T> Reader<T>() where T : IGloballyUnique
    {
        var repository = new InMemoryRepository<T>();
        ValidationRunner.RegisterDataReader(repository);
        return repository;
    }

    /// <summary>
    /// Every colour is an eight-digit hex value, the form that the hex rule in ValidationRuleTests
    /// accepts.
    /// </summary>
    static EntityInheritableData Colours() => new() { ButtonColor = "#000000FF", ButtonTextColor = "#FFFFFFFF", FooterColor = "#000000FF", FooterLinkColor = "#FFFFFFFF", HeaderColor = "#000000FF", VideoBackgroundColor = "#000000FF" };

    /// <summary>
    /// Every call gets a new Id. Only the title and the internal id vary between calls.
    /// </summary>
    static BusinessEntity Entity(int internalId, string title = "Clinic") => new() { Id = Guid.NewGuid(), Parent = General.RootGuid, Title = title, Description = "Practice", InternalId = internalId, InheritableData = Colours() };

    [Fact]
    public void AttachedValidator_ValidatesThroughEveryEntryPoint()
    {
        var valid = Entity(InternalIdHelper.GenerateForBusinessEntity());
        // An empty title plus this internal id is expected to produce two messages, which the
        // assertions below look for.
        var invalid = Entity(12222345, title: "");

        Assert.True(ValidatorAttribute.HasValidator(typeof(BusinessEntity)));
        Assert.IsType<BusinessEntityValidator>(ValidatorAttribute.GetValidator(valid));
        Assert.True(valid.IsValid());
        Assert.True(InlineValidatorHelper.Validate(valid).IsValid);
        var result = InlineValidatorHelper.ValidateObject(invalid);
        Assert.False(result.IsValid);
        Assert.Contains("Please specify title.", result.Message);
        Assert.Contains("same digits repeat", result.Message);
        // IsValid throws ValidationException by default and returns false only when
        // throwWhenNotValid is false.
        Assert.False(invalid.IsValid(throwWhenNotValid: false));
        Assert.Throws<ValidationException>(() => invalid.IsValid());
    }

    [Fact]
    public void EveryAttachedValidator_ReportsFailuresInsteadOfThrowing()
    {
        // Scans the assembly for concrete, non-generic types that have a parameterless constructor
        // and an attached validator. It validates a default instance of each with throwing turned
        // off and collects the names of the types whose validation throws, so a failure lists
        // those names.
        var throwing = typeof(BusinessEntity).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null && ValidatorAttribute.HasValidator(t))
            .Where(t => { try { ValidatorAttribute.Validate(Activator.CreateInstance(t), false); return false; } catch { return true; } })
            .Select(t => t.Name);
        Assert.Empty(throwing);
    }

    [Fact]
    public async Task RunValidations_RunsEveryConfiguredCheckInOrder()
    {
        Reader<SFUser>();
        Reader<BusinessEntity>();
        var subscription = new SubscriptionsRecord { Id = Guid.NewGuid() };
        // The subscription reader holds the one record the entity refers to, which lets the
        // external-dependency result pass. The other two readers stay empty.
        await Reader<SubscriptionsRecord>().AddOrUpdateAsync(subscription, Guid.Empty);
        var entity = Entity(InternalIdHelper.GenerateForBusinessEntity());
        entity.Subscription = subscription.Id;
        ValidationRunner.RegisterSerializationType<BusinessEntity>(SerializationType.Json);
        // This future validator requires ExternalId, which the entity lacks, so the fourth result,
        // of type CustomInline, is the only one expected to be invalid.
        ValidationRunner.RegisterFutureValidator(new InlineValidator<BusinessEntity> { v => v.RuleFor(m => m.ExternalId).NotEmpty() });
        ValidationRunner.RegisterCustomValidator<BusinessEntity>(BusinessEntityCustomValidation.ValidateModel);

        var results = await ValidationRunner.RunValidations((object)entity);

        // The runner is expected to return exactly one result per configured check, in this order.
        Assert.Equal(new[] { ValidationResultType.Inline, ValidationResultType.Serialization, ValidationResultType.ExternalDependency, ValidationResultType.CustomInline, ValidationResultType.Custom }, results.Select(r => r.ResultType));
        Assert.Equal(new[] { true, true, true, false, true }, results.Select(r => r.IsValid));
        // IsGloballyValid throws while any result is invalid. Setting ExternalId removes the only
        // failure.
        await Assert.ThrowsAsync<ValidationException>(() => entity.IsGloballyValid());
        entity.ExternalId = "CLINIC-1";
        Assert.True(await entity.IsGloballyValid());
        Assert.All(await ValidationRunner.RunValidations(entity), r => Assert.True(r.IsValid, r.Message));
    }

    [Fact]
    public async Task RunValidations_OverStoredRecords_ReadsThroughRegisteredCachedReader()
    {
        static RoleManagementRecord Role(string name) => new() { Id = Guid.NewGuid(), Name = name, InheritedRoles = [], Permissions = [] };
        // Counts only the Inline results whose model is a role, leaving out results about other
        // types.
        static int Inline(IEnumerable<IModelValidationResult> results) => results.Count(r => r.ResultType == ValidationResultType.Inline && r.ModelObject is RoleManagementRecord);
        Reader<SFUser>();
        var roles = new InMemoryRepository<RoleManagementRecord>();
        // The runner reads roles through a cache wrapped around the repository, not from the
        // repository directly.
        ValidationRunner.RegisterDataReader(new CachedDataReader<RoleManagementRecord>(roles));
        await roles.AddOrUpdateAsync(Role("General User"), Guid.Empty);
        await roles.AddOrUpdateAsync(Role(""), Guid.Empty);

        var results = await ValidationRunner.RunValidations<RoleManagementRecord>();
        // Order sorts false before true, so the assertion does not depend on the order in which
        // the records are read. The role with the empty name is the failing one.
        Assert.Equal(new[] { false, true }, results.Where(r => r.ResultType == ValidationResultType.Inline).Select(r => r.IsValid).Order());
        await roles.AddOrUpdateAsync(Role("Admin"), Guid.Empty);
        // The role added after the first run is not seen, so the count stays at 2 until
        // ClearReaderCaches makes the cache read the repository again and the count reaches 3.
        Assert.Equal(2, Inline(await ValidationRunner.RunValidations(typeof(RoleManagementRecord))));
        ValidationRunner.ClearReaderCaches();
        ValidationRunner.RegisterTypeToValidate(typeof(RoleManagementRecord));
        // RunAllValidations covers only the types registered to validate, so after the removal no
        // role results remain.
        Assert.Equal(3, Inline(await ValidationRunner.RunAllValidations()));
        ValidationRunner.RemoveTypeToValidate(typeof(RoleManagementRecord));
        Assert.Equal(0, Inline(await ValidationRunner.RunAllValidations()));
    }

    [Fact]
    public async Task MissingReader_IsReportedByEachCheck()
    {
        // A null reader is reported differently by each path: RunValidations throws
        // InvalidOperationException, while the custom check and the dependency helper return
        // invalid results that carry messages.
        ValidationRunner.RegisterDataReader<RoleManagementRecord>(null);
        ValidationRunner.RegisterCustomValidator<SFUser>(SFUserCustomValidation.ValidateModel);
        var user = new SFUser { Id = Guid.NewGuid(), AssignedRoles = [Guid.NewGuid()] };

        await Assert.ThrowsAsync<InvalidOperationException>(() => ValidationRunner.RunValidations<RoleManagementRecord>());
        Assert.Contains(await ValidationRunner.ValidateCustomRequirements(user), r => !r.IsValid && r.Message.Contains("register a data reader for RoleManagementRecord"));
        Assert.Contains(await ExternalDependencyValidatorHelper.ValidateObjectDependencies(user), r => !r.IsValid && r.Message.Contains("data reader for type: " + typeof(RoleManagementRecord).FullName));
    }

    // Plain XML cannot hold the episode's interface-typed lists; data-contract XML fills ExtensionData at every level.
    public static TheoryData<object, SerializationType> RoundTripCases => new()
    {
        { new JourneyEpisodeTemplate_Video { Id = Guid.NewGuid(), Name = "Intro", LocalizationData = [new() { Id = Guid.NewGuid(), Language = Spanish }] }, SerializationType.DataContractXml },
        { new VideoLibraryRecord { Id = Guid.NewGuid(), Title = "Intro", VideoClosedCaptions = [new() { Localization = Spanish }] }, SerializationType.Xml },
        { new VideoLibraryRecord { Id = Guid.NewGuid(), Title = "Intro", VideoClosedCaptions = [new() { Localization = Spanish }] }, SerializationType.Json },
    };

    /// <summary>
    /// xUnit resolves TModel from each row's model, so both helpers are called with the record's
    /// concrete type.
    /// </summary>
    [Theory, MemberData(nameof(RoundTripCases))]
    public void SerializationCheck_RoundTripsRecordWithNestedDataContractItems<TModel>(TModel model, SerializationType serializationType) where TModel : class
    {
        Assert.True(SerializationValidationHelper.ValidateObject(model, serializationType).IsValid);
        Assert.True(SerializationValidationHelper.Validate(model, serializationType).IsValid);
    }

    [Fact]
    public void SerializationCheck_ReportsChange_UnlessRegisteredComparerAcceptsIt()
    {
        var list = new ListRecord { Id = Guid.NewGuid(), Name = "Clinics" }; // XML reads the null Values back as an empty list

        // Without a comparer, the Values difference after the XML round trip is reported, and the
        // message names the property.
        var changed = ValidationRunner.ValidateModelSerialization(list, SerializationType.Xml);
        Assert.False(changed.IsValid);
        Assert.Contains("Values", changed.Message);
        // The comparer returns null when the names match and the name of the differing member
        // otherwise. Here it accepts the Values change, so the round trip is reported as valid.
        ValidationRunner.RegisterComparer<ListRecord>((expected, actual) => expected.Name == actual.Name ? null : "Name");
        Assert.True(ValidationRunner.ValidateModelSerialization(list, SerializationType.Xml).IsValid);
    }

    [Fact]
    public async Task IdReferences_AcceptStoredAndAllowedEmptyIds_ReportMissingOnes()
    {
        Reader<SFUser>();
        Reader<ImageLibraryRecord>();
        // Only the group reader holds a record; the image reader is empty.
        await Reader<JourneyGroupEF>().AddOrUpdateAsync(new() { Id = GroupId }, Guid.Empty);
        var journey = new Journey { Id = Guid.NewGuid(), JourneyGroupId = GroupId }; // image ids left empty, which they allow

        // A single result is expected, and it is valid: the group id is found and the empty image
        // ids are allowed.
        Assert.True(Assert.Single(await ExternalDependencyValidatorHelper.ValidateDependencies(journey)).IsValid);
        // A random image id is not stored, so the single result is expected to fail and to name
        // both the property and the id.
        journey.OpenGraphImageId = Guid.NewGuid();
        var missing = Assert.Single(await ExternalDependencyValidatorHelper.ValidateObjectDependencies(journey));
        Assert.False(missing.IsValid);
        Assert.Contains($"OpenGraphImageId using id {journey.OpenGraphImageId}", missing.Message);
    }

    /// <summary>
    /// Uses the fixed episode and group ids, so Episode("intro") matches the episode that the
    /// custom theory stores.
    /// </summary>
    static JourneyEpisodeTemplate_Video Episode(string video) => new() { Id = EpisodeId, JourneyEpisodeGroupId = EpisodeGroupId, VideoSelection = video, LocalizationData = [new() { Language = English }] };

    /// <summary>
    /// The journey the custom theory stores: English localization and one episode entry pointing at
    /// EpisodeId.
    /// </summary>
    static Journey StoredJourney() => new() { Id = JourneyId, JourneyGroupId = GroupId, Episodes = [new() { EpisodeId = EpisodeId }], LocalizationData = [new() { Language = English }] };

    /// <summary>
    /// Each row is a record expected to pass every custom check, followed by one expected to fail
    /// at least one. The invalid records change something such as an unknown id, the "missing"
    /// video, an extra role or a different language.
    /// </summary>
    public static TheoryData<object, object> CustomCases => new()
    {
        { new BusinessEntity { Id = Guid.NewGuid(), InheritableData = Colours() }, new BusinessEntity { Id = Guid.NewGuid() } },
        { new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, MessagingNumberId = NumberId, AvailableLanguages = [English] }, new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, CustomVideos = [new() { Episode = Guid.NewGuid(), VideoId = "intro" }] } },
        // A note on the journey's English, which the child does not offer, still lets its French be checked.
        { new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, MessagingNumberId = NumberId, AvailableLanguages = [English] }, new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, MessagingNumberId = NumberId, AvailableLanguages = [French_Canada] } },
        // A journey that is not stored, and one stored with no localization data.
        { new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, MessagingNumberId = NumberId, AvailableLanguages = [English] }, new ChildJourney { Id = Guid.NewGuid(), JourneyId = Guid.NewGuid(), MessagingNumberId = NumberId, AvailableLanguages = [English] } },
        { new ChildJourney { Id = Guid.NewGuid(), JourneyId = JourneyId, MessagingNumberId = NumberId, AvailableLanguages = [English] }, new ChildJourney { Id = Guid.NewGuid(), JourneyId = BareJourneyId, MessagingNumberId = NumberId, AvailableLanguages = [English] } },
        { StoredJourney(), new Journey { Id = Guid.NewGuid(), JourneyGroupId = Guid.NewGuid(), Episodes = [] } },
        { Episode("intro"), Episode("missing") },
        // An episode group stored with no language list, and an episode with no localization data.
        { Episode("intro"), new JourneyEpisodeTemplate_Video { Id = EpisodeId, JourneyEpisodeGroupId = BareEpisodeGroupId, VideoSelection = "missing", LocalizationData = [new() { Language = English }] } },
        { Episode("intro"), new JourneyEpisodeTemplate_Video { Id = EpisodeId, JourneyEpisodeGroupId = EpisodeGroupId, VideoSelection = "intro", LocalizationData = null } },
        { new JourneyEpisodeGroupEF { Id = EpisodeGroupId, LocalizationLanguages = [English] }, new JourneyEpisodeGroupEF { Id = EpisodeGroupId, LocalizationLanguages = [English, Spanish] } },
        { new JourneyGroupEF { Id = GroupId }, new JourneyGroupEF { Id = GroupId, FormDefinition = new() { DropDowns = [new() { Id = Guid.NewGuid(), Options = [new() { Id = Guid.NewGuid() }] }] } } },
        { new SFUser { Id = Guid.NewGuid(), AssignedRoles = [RoleId] }, new SFUser { Id = Guid.NewGuid(), AssignedRoles = [RoleId, Guid.NewGuid()] } },
        { new SFUser { Id = Guid.NewGuid(), AssignedRoles = [RoleId] }, new SFUser { Id = Guid.NewGuid(), AssignedRoles = [NurseRoleId] } },
        { new VideoLibraryRecord { Id = Guid.NewGuid(), InternalId = "intro" }, new VideoLibraryRecord { Id = Guid.NewGuid(), InternalId = "unused", ParentEntityType = MediaParentEntityType.BusinessEntity, ParentEntityId = Guid.NewGuid() } },
    };

    [Theory, MemberData(nameof(CustomCases))]
    public async Task CustomValidation_RegisteredByCaller_PassesGoodRecordAndFailsBadOne(object valid, object invalid)
    {
        // All eight validators are registered for every row, so each record is checked by the
        // validator for its own type, whatever the row.
        ValidationRunner.RegisterCustomValidator<BusinessEntity>(BusinessEntityCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<ChildJourney>(ChildJourneyCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<Journey>(JourneyCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<JourneyEpisodeTemplate_Video>(JourneyEpisodeCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<JourneyEpisodeGroupEF>(JourneyEpisodeGroupCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<JourneyGroupEF>(JourneyGroupCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<SFUser>(SFUserCustomValidation.ValidateModel);
        ValidationRunner.RegisterCustomValidator<VideoLibraryRecord>(VideoLibraryRecordCustomValidation.ValidateModel);
        Reader<BusinessEntity>();
        Reader<ChildJourney>();
        var roles = Reader<RoleManagementRecord>();
        await roles.AddOrUpdateAsync(new() { Id = RoleId, Name = "General User" }, Guid.Empty);
        await roles.AddOrUpdateAsync(new() { Id = NurseRoleId, Name = "Nurse" }, Guid.Empty);
        await Reader<JourneyGroupEF>().AddOrUpdateAsync(new() { Id = GroupId }, Guid.Empty);
        var episodeGroups = Reader<JourneyEpisodeGroupEF>();
        await episodeGroups.AddOrUpdateAsync(new() { Id = EpisodeGroupId, LocalizationLanguages = [English] }, Guid.Empty);
        await episodeGroups.AddOrUpdateAsync(new() { Id = BareEpisodeGroupId, LocalizationLanguages = null }, Guid.Empty);
        await Reader<JourneyEpisodeTemplate_Video>().AddOrUpdateAsync(Episode("intro"), Guid.Empty);
        var journeys = Reader<Journey>();
        await journeys.AddOrUpdateAsync(StoredJourney(), Guid.Empty);
        await journeys.AddOrUpdateAsync(new() { Id = BareJourneyId, LocalizationData = null }, Guid.Empty);
        // The messaging number offers core messages in English only.
        await Reader<MessagingNumberRecord>().AddOrUpdateAsync(new() { Id = NumberId, CoreMessages = [new() { Language = English }] }, Guid.Empty);
        var videos = new InMemoryRepository<VideoLibraryRecord>();
        await videos.AddOrUpdateAsync(new() { Id = Guid.NewGuid(), InternalId = "intro", LocalizationCode = English }, Guid.Empty);
        // Videos are found through this lookup, not through a registered reader. Only "intro"
        // exists, in English.
        ValidationRunner.LookupVideosByInternalId = id => videos.GetFilteredAsync(m => m.InternalId == id);

        var passing = await ValidationRunner.ValidateCustomRequirements(valid);
        // NotEmpty makes sure the custom validator actually ran, because an empty result list
        // would pass Assert.All.
        Assert.NotEmpty(passing);
        Assert.All(passing, r => Assert.True(r.IsValid, r.Message));
        var failing = await ValidationRunner.ValidateCustomRequirements(invalid);
        Assert.Contains(failing, r => !r.IsValid);
        // The invalid record must fail through a reported check, not through a result whose
        // message starts with "Exception".
        Assert.DoesNotContain(failing, r => r.Message.StartsWith("Exception"));
    }
}
