// A short tour of Evvovel.Core: each step runs one job of the library through its real classes.
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Globals.Constants;
using Evvovel.Core.Helpers;
using Evvovel.Core.Services;

// Validation: a business entity kept in an in-memory repository, checked by every configured check.
var entities = new InMemoryRepository<BusinessEntity>();
var users = new InMemoryRepository<SFUser>();
var subscriptions = new InMemoryRepository<SubscriptionsRecord>();
ValidationRunner.RegisterDataReader<BusinessEntity>(entities);
ValidationRunner.RegisterDataReader<SFUser>(users);
ValidationRunner.RegisterDataReader<SubscriptionsRecord>(subscriptions);
var user = new SFUser { Id = Guid.NewGuid(), FirstName = "Ada", LastName = "Lovelace", Email = "ada@example.com" };
var subscription = new SubscriptionsRecord { Id = Guid.NewGuid(), CreatedBy = user.Id };
await users.AddOrUpdateAsync(user, Guid.Empty);
await subscriptions.AddOrUpdateAsync(subscription, user.Id);
var entity = new BusinessEntity
{
    Id = Guid.NewGuid(),
    CreatedBy = user.Id,
    Subscription = subscription.Id,
    Parent = General.RootGuid,
    Title = "Downtown Clinic",
    Description = "Example practice",
    InternalId = InternalIdHelper.GenerateForBusinessEntity(),
};
await entities.AddOrUpdateAsync(entity, user.Id);
Console.WriteLine($"Validations of business entity '{entity.Title}':");
foreach (var result in await ValidationRunner.RunValidations(entity))
    Console.WriteLine($"  {result.ResultType}: {(result.IsValid ? "valid" : "invalid")} {result.Message}");

// Custom check: the caller registers a record check; this entity's hierarchy defines no brand colours, so it fails.
ValidationRunner.RegisterCustomValidator<BusinessEntity>(Evvovel.Core.Data.Shared.Validators.BusinessEntityCustomValidation.ValidateModel);
var customResults = await ValidationRunner.ValidateCustomRequirements(entity);
Console.WriteLine($"Custom check of '{entity.Title}': {customResults.Count(r => !r.IsValid)} failures, first: {customResults[0].Message}");

// Data access: the validated records kept in a data-contract XML file in a named folder, read back by a new repository.
var folder = Path.Combine(Path.GetTempPath(), "EvvovelExample");
var file = Path.Combine(folder, "BusinessEntities.xml");
var fileRepository = new SerializedFileRepository<BusinessEntity>(SerializationType.DataContractXml, file);
foreach (var record in await entities.GetAllAsync())
    await fileRepository.AddOrUpdateAsync(record, user.Id);
var readBack = await new SerializedFileRepository<BusinessEntity>(SerializationType.DataContractXml, file).GetAllAsync();
Console.WriteLine($"Read back from {file}: {string.Join(", ", readBack.Select(m => m.Title))}");
Directory.Delete(folder, true);

// Campaign variables: a branch inherits its parent's brand name and fills the tokens of a text with it.
var fields = new InMemoryRepository<PredefinedFieldRecord>();
DataReaders.RegisterDataReader(fields);
foreach (var (name, type) in new[] { ("Business Entity Name", VariableFieldDataTypes.typeText), ("Brand Name", VariableFieldDataTypes.typeText), ("Header Logo", VariableFieldDataTypes.typeImage) })
    await fields.AddOrUpdateAsync(new PredefinedFieldRecord { Id = Guid.NewGuid(), Name = name, Type = type }, user.Id);
entity.InheritableData = new EntityInheritableData { BrandName = "Evvovel Health" };
var branch = new BusinessEntity { Id = Guid.NewGuid(), Parent = entity.Id, Title = "Uptown Branch" };
await entities.AddOrUpdateAsync(branch, user.Id);
var variables = await BusinessEntityHierarchyHelper.GetHierarchyCampaignVariables(branch.Id, entities);
Console.WriteLine(await variables.DoVariableReplacementsAsync("Welcome to [# BusinessEntityName #], part of [# BrandName #]."));

// Landing page: three components from the component builders, validated as a page, their required variables summed.
var paragraph = new LandingPageComponentParagraphBuilder().WithText("Welcome, [# First name #]!");
paragraph.RequiresVariable(new FieldText { VisibleName = "First name" });
var page = new LandingPageBuilder(user.Id).WithTitle("Welcome page")
    .WithComponent(new LandingPageComponentHeaderBuilder())
    .WithComponent(new LandingPageComponentHeadingBuilder().WithText("Welcome"))
    .WithComponent(paragraph).Build(validate: true);
Console.WriteLine($"Landing page '{page.Title}': {string.Join(", ", page.Components.Select(c => c.LandingPageComponentType))}");
Console.WriteLine($"  requires variables: {string.Join(", ", page.RequiredVariables.Select(v => v.VisibleName))}");

// Services: store the business entity in the record service and read it back (locally the stand-in
// stubs/ServiceFabricStub; its address is the EVVOVEL_STUB_URL setting).
var serviceUrl = Environment.GetEnvironmentVariable("EVVOVEL_STUB_URL") ?? "http://127.0.0.1:5080/";
var entityService = new ServiceFabricAPI<BusinessEntity>(serviceUrl, "stub-token");
await entityService.AddOrUpdateAsync(entity, SerializationType.Json);
var stored = await entityService.GetAsync(entity.Id, SerializationType.Json);
Console.WriteLine($"Record service {serviceUrl}: stored and read back '{stored.Title}' ({stored.Id == entity.Id})");
