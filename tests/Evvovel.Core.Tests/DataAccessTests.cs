/*
 * Tests the library's data access pieces one at a time. It covers the in-memory repository's
 * paging, storing and filtering, and the file repository across instances in each serialization
 * format. It also covers the cached reader's copies and refresh, the static reader registries,
 * JSON type handling, and serialization round trips of interface-typed lists. Each test builds its
 * own repositories, and the file test works in a temporary folder that it deletes afterwards.
 */
using System.Text;
using Evvovel.Core.Helpers;

namespace Evvovel.Core.Tests;

public class DataAccessTests
{
    [Fact]
    public async Task InMemoryRepository_GetPage_OrdersByEachConfigurationInTurn()
    {
        var repository = new InMemoryRepository<BusinessEntity>();
        foreach (var (title, description) in new[] { ("b", "2"), ("a", "1"), ("b", "1"), ("c", "1") })
            await repository.AddOrUpdateAsync(new BusinessEntity { Id = Guid.NewGuid(), Title = title, Description = description }, Guid.Empty);

        // Title descending, then Description ascending, orders the four records c1, b1, b2, a1. A
        // page of 3 numbered 1 is the first three, and the leftover a1 makes HasMoreResults true.
        var page = await repository.GetPageAsync(orderBy: new[]
        {
            new OrderingConfiguration<BusinessEntity> { Expression = m => m.Title, IsDescending = true },
            new OrderingConfiguration<BusinessEntity> { Expression = m => m.Description },
        }, pageSize: 3, pageNumber: 1);

        Assert.Equal(new[] { "c1", "b1", "b2" }, page.Results.Select(m => m.Title + m.Description));
        Assert.True(page.HasMoreResults);
    }

    [Fact]
    public async Task InMemoryRepository_StoresUpdatesFiltersAndDeletes()
    {
        var repository = new InMemoryRepository<BusinessEntity>();
        var user = Guid.NewGuid();
        var kept = new BusinessEntity { Id = Guid.NewGuid(), Title = "kept" };
        var removed = new BusinessEntity { Id = Guid.NewGuid(), Title = "removed" };
        await repository.AddOrUpdateAsync(kept, Guid.Empty);
        await repository.AddOrUpdateAsync(removed, user);
        // A model with an existing Id replaces the stored one, so two records remain. The record
        // read back carries the updating user as CreatedBy, even though the first add used
        // Guid.Empty.
        await repository.AddOrUpdateAsync(new BusinessEntity { Id = kept.Id, Title = "updated" }, user);

        var updated = await repository.GetAsync(kept.Id);
        Assert.Equal(("updated", user), (updated.Title, updated.CreatedBy));
        Assert.Equal(2, (await repository.GetAllAsync()).Count());
        // Filtering and deleting hand back the stored instance itself, not a copy.
        Assert.Same(removed, Assert.Single(await repository.GetFilteredAsync(m => m.Title == "removed")));
        Assert.Same(removed, (await repository.DeleteAsync(removed.Id, user)).Model);
        Assert.Null(await repository.GetAsync(removed.Id));
    }

    // Xml modes threw on every write; the archives' IsDeleted was dropped from JSON.
    [Theory]
    [InlineData(SerializationType.Json)]
    [InlineData(SerializationType.Xml)]
    [InlineData(SerializationType.DataContractXml)]
    public async Task SerializedFileRepository_KeepsRecordsForTheNextInstance(SerializationType type)
    {
        // Both archive types are saved with IsDeleted set and must still have it after a new
        // instance reads the file, in each of the three formats.
        Assert.True((await StoreReadBackAndDelete(type, new ImageLibraryArchive { Id = Guid.NewGuid(), Type = ImageLibraryType.MMSImage, IsDeleted = true })).IsDeleted);
        Assert.True((await StoreReadBackAndDelete(type, new VideoLibraryArchive { Id = Guid.NewGuid(), IsDeleted = true })).IsDeleted);
    }

    /// <summary>
    /// Writes with one instance and reads with another, so the result can only come from the file.
    /// The finally block removes the temporary folder even when an assertion fails.
    /// </summary>
    private static async Task<T> StoreReadBackAndDelete<T>(SerializationType type, T model) where T : IGloballyUnique
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var file = Path.Combine(folder, "records");
            var user = Guid.NewGuid();
            await new SerializedFileRepository<T>(type, file).AddOrUpdateAsync(model, user);
            var reopened = new SerializedFileRepository<T>(type, file);
            var stored = await reopened.GetAsync(model.Id);
            Assert.Equal(user, ((IAuditable)stored).CreatedBy); // loading keeps who created it
            await reopened.DeleteAsync(model.Id, Guid.Empty);
            // A third instance must find nothing after the delete, so the delete reaches the file.
            Assert.Empty(await new SerializedFileRepository<T>(type, file).GetAllAsync());
            return stored;
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public async Task CachedDataReader_HandsOutCopiesUntilClearedOrExpired()
    {
        var store = new InMemoryRepository<BusinessEntity>();
        await store.AddOrUpdateAsync(new BusinessEntity { Id = Guid.NewGuid(), Title = "a" }, Guid.Empty);
        // Changing a record returned by GetAllAsync leaves the cached one as it was, so the reader
        // hands out copies.
        var cached = new CachedDataReader<BusinessEntity>(store);
        (await cached.GetAllAsync()).Single().Title = "changed";
        Assert.Equal("a", cached.GetCachedModels().Single().Title);

        var added = new BusinessEntity { Id = Guid.NewGuid(), Title = "b" };
        await store.AddOrUpdateAsync(added, Guid.Empty);
        // The cache was filled before b was added, so GetAllAsync still returns one record, while
        // GetAsync still finds b by its Id.
        Assert.Single(await cached.GetAllAsync());
        Assert.Equal("b", (await cached.GetAsync(added.Id)).Title);
        (await cached.GetAsync(added.Id)).Title = "changed";
        // A second GetAsync returns b unchanged, so lookups by Id also give copies.
        Assert.Equal("b", (await cached.GetAsync(added.Id)).Title);
        cached.ClearCache();
        Assert.Empty(cached.GetCachedModels());
        // After ClearCache the cache stays empty until LoadCache fills it from the store again,
        // here with both records.
        await cached.LoadCache();
        Assert.Equal(2, cached.GetCachedModels().Count);

        // With a zero lifetime, GetAllAsync follows the store at each call: two records, then one
        // after the delete.
        var expiring = new CachedDataReader<BusinessEntity>(store, TimeSpan.Zero);
        Assert.Equal(2, (await expiring.GetAllAsync()).Count());
        await store.DeleteAsync(added.Id, Guid.Empty);
        Assert.Single(await expiring.GetAllAsync());
    }

    // Types no library helper looks up, registered afresh each run.
    [Fact]
    public async Task DataReaders_FindTheReaderOrRepositoryOfEachType()
    {
        var lists = new InMemoryRepository<ListRecord>();
        var list = new ListRecord { Id = Guid.NewGuid(), Name = "n" };
        await lists.AddOrUpdateAsync(list, Guid.Empty);
        var logs = new InMemoryRepository<ErrorLog>();
        // The list repository is registered with DataReaders and the error-log repository with
        // Repositories.
        DataReaders.RegisterDataReader(lists);
        Repositories.RegisterDataReader(logs);

        Assert.Same(lists, DataReaders.GetDataObjectReader(typeof(ListRecord)));
        Assert.Same(logs, Repositories.GetDataReader<ErrorLog>());
        // A repository registered with Repositories is also found through DataReaders.
        Assert.Same(logs, DataReaders.GetDataReader<ErrorLog>());
        // GetObject looks the Id up in the given reader and returns the stored instance.
        Assert.Same(list, await DataReaderHelper.GetObject(list.Id, DataReaders.GetDataReader<ListRecord>()));
    }

    [Fact]
    public void JsonHelper_BuildsOnlyTheLibrarysTypesNamedInTheText()
    {
        // Both texts name a type in $type, but only the first names one from this library.
        const string library = """{"Value": {"$type": "Evvovel.Core.Data.Shared.Address, Evvovel.Core", "City": "Paris"}}""";
        const string other = """{"Value": {"$type": "System.Text.StringBuilder, System.Private.CoreLib", "Capacity": 32}}""";

        Assert.Equal("Paris", Assert.IsType<Address>(library.DeserializeFromJson<SubscriberVariable>()!.Value).City);
        // The type named outside the library is not built, whether the generic or the Type
        // overload is used.
        Assert.IsNotType<StringBuilder>(other.DeserializeFromJson<SubscriberVariable>()!.Value);
        Assert.IsNotType<StringBuilder>(((SubscriberVariable)other.DeserializeFromJson(typeof(SubscriberVariable))!).Value);
    }

    [Theory]
    [InlineData(SerializationType.Json, "application/json")]
    [InlineData(SerializationType.DataContractXml, "application/xml")]
    [InlineData(SerializationType.Unknown, "application/xml")]
    public async Task SerializationHelper_RoundTripsInterfaceTypedVariables(SerializationType type, string contentType)
    {
        var entity = new BusinessEntity { Id = Guid.NewGuid(), Title = "Clinic" };
        entity.CampaignVariables.Add(new FieldText { Id = Guid.NewGuid(), VisibleName = "Greeting", StringValue = "Hi" });
        entity.CampaignVariables.Add(new FieldPhoneNumber { Id = Guid.NewGuid(), VisibleName = "Office", StringValue = "+15551234567" });
        // CampaignVariables holds variables by interface, so the round trip must bring back each
        // concrete field class with its value.
        var serialized = entity.Serialize(type);

        var variables = serialized.Deserialize<BusinessEntity>(type).CampaignVariables;
        Assert.Equal("Hi", Assert.IsType<FieldText>(variables[0]).StringValue);
        Assert.Equal("+15551234567", Assert.IsType<FieldPhoneNumber>(variables[1]).StringValue);
        // Only the Json form is valid JSON. Unknown gives XML, like DataContractXml, as its
        // expected content type shows.
        Assert.Equal(type == SerializationType.Json, serialized.IsValidJson());
        var content = entity.CreateHttpStringContent(type);
        Assert.Equal(contentType, content.Headers.ContentType.MediaType);
        // The HTTP content carries exactly the text that Serialize produced.
        Assert.Equal(serialized, await content.ReadAsStringAsync());
    }
}
