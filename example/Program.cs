// A short tour of Evvovel.Core: each step runs one job of the library through its real classes.
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Globals.Constants;
using Evvovel.Core.Helpers;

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
