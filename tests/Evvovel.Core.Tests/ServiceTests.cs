/*
 * Checks the REST client types against a record service started in process on a free loopback
 * port. InitializeAsync starts the service and records its root URL, each test builds clients from
 * that root and a bearer token, and DisposeAsync stops the service. Tests cover every call in each
 * serialization format, server messages raised as exceptions, per-client tokens, a type-name
 * override, a GET-only client and the shared HttpClient registry.
 */
using Evvovel.Core.Services;
using Microsoft.AspNetCore.Builder;
using ServiceFabricStub;

namespace Evvovel.Core.Tests;

/// <summary>S1: the REST client against the stand-in record service, started on a free loopback port for each test.</summary>
public class ServiceTests : IAsyncLifetime
{
    /// <summary>
    /// Set in InitializeAsync, which xUnit runs before each test.
    /// </summary>
    private WebApplication stub = null!;
    private string root = null!;

    public async Task InitializeAsync()
    {
        // Port 0 lets the system pick a free port; the chosen address is read back from Urls.
        stub = await RecordService.StartAsync("--urls", "http://127.0.0.1:0");
        // The trailing slash lets clients append relative paths.
        root = stub.Urls.Single() + "/";
    }

    public async Task DisposeAsync() => await stub.DisposeAsync();

    /// <summary>
    /// Each call makes a new client with the service's default token.
    /// </summary>
    private ServiceFabricAPI<TModel> Api<TModel>() => new(root, RecordService.DefaultToken);

    [Theory]
    [InlineData(SerializationType.Json)]
    [InlineData(SerializationType.Xml)]
    [InlineData(SerializationType.Unknown)]
    public async Task ServiceFabricAPI_EachMethod_WorksInEachFormat(SerializationType format)
    {
        var api = Api<EvvovelTagType>();
        var type = new EvvovelTagType { Name = "Region", IsFreeForm = true, TagValueOptions = [] };
        var tag = new EvvovelTag { TypeId = type.Id, ItemId = type.Id, Tag = "North" };

        Assert.Equal("Region", (await api.AddOrUpdateAsync(type, format)).Name);
        // The tag goes through a second client so GetAllTagsAsync has exactly one tag to return.
        await Api<EvvovelTag>().AddOrUpdateAsync(tag, format);
        Assert.True(await api.LogAsync(type, format));
        Assert.Equal(type.Id, (await api.GetAsync(type.Id, format)).Id);
        Assert.Equal(type.Id, Assert.Single(await api.GetAllAsync(format)).Id);
        Assert.Equal(tag.Id, Assert.Single(await api.GetAllTagsAsync(format)).Id);
        // The type's creation day has one record; an unrelated day has none.
        Assert.Single(await api.GetAllByCreatedDay(type.Created.Month, type.Created.Day, type.Created.Year, format));
        Assert.Empty(await api.GetAllByCreatedDay(1, 1, 2000, format));
        Assert.True(await api.DeleteAsync(type.Id, format));
        // After the delete no records remain.
        Assert.Empty(await api.GetAllAsync(format));
    }

    [Fact]
    public async Task ServiceFabricAPI_Failure_ThrowsTheServersMessage()
    {
        var id = Guid.NewGuid();
        var error = await Assert.ThrowsAsync<InvalidOperationException>(() => Api<EvvovelTag>().DeleteAsync(id, SerializationType.Json));
        // The server's message becomes the exception message.
        Assert.Equal($"No EvvovelTag with id {id}", error.Message);

        // A client built from a bare HttpClient sends no token, so the server's auth message comes
        // back.
        error = await Assert.ThrowsAsync<InvalidOperationException>(() => new ServiceFabricAPI<EvvovelTag>(root, new HttpClient()).AddOrUpdateAsync(new EvvovelTag()));
        Assert.Equal("Missing or wrong Bearer token", error.Message);
    }

    [Fact]
    public async Task ServiceFabricAPIs_EachSendTheirOwnToken()
    {
        var api = Api<EvvovelTag>();
        var tag = await api.AddOrUpdateAsync(new EvvovelTag { Tag = "North" }, SerializationType.Json);
        var reader = new ServiceFabricGetOnlyAPI<EvvovelTag>($"{root}api/EvvovelTag?id={tag.Id}", RecordService.DefaultToken);
        var otherReader = new ServiceFabricGetOnlyAPI<EvvovelTag>($"{root}api/EvvovelTag?id={tag.Id}", "another-entity-token");
        var otherEntity = new ServiceFabricAPI<EvvovelTag>(root, "another-entity-token");

        Assert.Equal("North", (await api.GetAsync(tag.Id, SerializationType.Json)).Tag);
        Assert.Equal("North", (await reader.GetAsync(SerializationType.Json)).Tag);
        // A wrong token on the GET-only client surfaces as HttpRequestException, while the full
        // client throws InvalidOperationException.
        await Assert.ThrowsAsync<HttpRequestException>(() => otherReader.GetAsync(SerializationType.Json));
        await Assert.ThrowsAsync<InvalidOperationException>(() => otherEntity.AddOrUpdateAsync(tag, SerializationType.Json));
    }

    [Fact]
    public async Task ServiceFabricAPI_TypeNameOverride_CallsTheNamedService()
    {
        // TypeNameOverrides is static and shared, so the finally block clears it for other tests.
        ServiceFabricAPI<EvvovelTagArchive>.TypeNameOverrides[typeof(EvvovelTagArchive)] = nameof(EvvovelTag);
        try
        {
            var archive = await Api<EvvovelTagArchive>().AddOrUpdateAsync(new EvvovelTagArchive { Tag = "Old" }, SerializationType.Json);
            // The archive was stored by the EvvovelTag service, so it reads back there.
            Assert.Equal("Old", (await Api<EvvovelTag>().GetAsync(archive.Id, SerializationType.Json)).Tag);
        }
        finally
        {
            ServiceFabricAPI<EvvovelTagArchive>.TypeNameOverrides.Clear();
        }
    }

    [Theory]
    [InlineData(SerializationType.Json)]
    [InlineData(SerializationType.Xml)]
    public async Task ServiceFabricGetOnlyAPI_InsertsTheFormatBeforeTheQuery(SerializationType format)
    {
        var tag = await Api<EvvovelTag>().AddOrUpdateAsync(new EvvovelTag { Tag = "North" }, format);

        // The format is placed in the path before the query string.
        var read = await new ServiceFabricGetOnlyAPI<EvvovelTag>($"{root}api/EvvovelTag?id={tag.Id}", RecordService.DefaultToken).GetAsync(format);

        Assert.Equal("North", read.Tag);
    }

    [Fact]
    public async Task SharedHttpClient_AfterClientsAreReplacedAndReset_NewDefaultClientStillWorks()
    {
        var named = SharedHttpClient.GetNamedClient("stub-test");
        Assert.Same(named, SharedHttpClient.GetNamedClient("stub-test"));
        var own = new HttpClient();
        SharedHttpClient.RegisterHttpClient("stub-test", own); // disposes the default client it replaces
        Assert.Same(own, SharedHttpClient.GetNamedClient("stub-test"));
        // A timeout given for a new named client is applied to it.
        Assert.Equal(TimeSpan.FromSeconds(5), SharedHttpClient.GetNamedClient("stub-timed", TimeSpan.FromSeconds(5)).Timeout);
        SharedHttpClient.SetClient(own);
        Assert.Same(own, SharedHttpClient.Client);

        // The reset drops the clients set above, so Client becomes a new one.
        SharedHttpClient.ResetInternalClients();

        Assert.NotSame(own, SharedHttpClient.Client);
        // A call after the reset still reaches the server, so the new default client works.
        var tag = await Api<EvvovelTag>().AddOrUpdateAsync(new EvvovelTag { Tag = "North" }, SerializationType.Json);
        Assert.Equal("North", tag.Tag);
    }
}
