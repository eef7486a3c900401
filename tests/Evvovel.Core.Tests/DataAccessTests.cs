namespace Evvovel.Core.Tests;

public class DataAccessTests
{
    [Fact]
    public async Task InMemoryRepository_GetPage_OrdersByEachConfigurationInTurn()
    {
        var repository = new InMemoryRepository<BusinessEntity>();
        foreach (var (title, description) in new[] { ("b", "2"), ("a", "1"), ("b", "1"), ("c", "1") })
            await repository.AddOrUpdateAsync(new BusinessEntity { Id = Guid.NewGuid(), Title = title, Description = description }, Guid.Empty);

        var page = await repository.GetPageAsync(orderBy: new[]
        {
            new OrderingConfiguration<BusinessEntity> { Expression = m => m.Title, IsDescending = true },
            new OrderingConfiguration<BusinessEntity> { Expression = m => m.Description },
        }, pageSize: 3, pageNumber: 1);

        Assert.Equal(new[] { "c1", "b1", "b2" }, page.Results.Select(m => m.Title + m.Description));
        Assert.True(page.HasMoreResults);
    }
}
