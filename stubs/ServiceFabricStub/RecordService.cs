// Stand-in for the platform's REST record service: it answers the routes ServiceFabricAPI<T> calls, under
// api/{prefix}{TypeName}, keeping the records in memory as the library's own models.
using System.Collections;
using Evvovel.Core.Data.Shared;
using Evvovel.Core.Helpers;

namespace ServiceFabricStub;

public static class RecordService
{
    public const string DefaultToken = "stub-token";

    private static readonly string[] Actions = ["log", "ListAll", "ListAllTags", "GetAllByCreatedDay"];

    /// <summary>
    /// Builds and starts the service with the given arguments (e.g. "--urls", "http://127.0.0.1:0"); the caller disposes it.
    /// </summary>
    public static async Task<WebApplication> StartAsync(params string[] args)
    {
        var app = Build(args);
        await app.StartAsync();
        return app;
    }

    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var token = app.Configuration["Token"] ?? DefaultToken;
        // Records by type name, then by Id; logged records are only kept.
        var records = new Dictionary<string, Dictionary<Guid, IGloballyUnique>>();
        var logged = new List<object>();

        app.Map("api/{**path}", async (HttpRequest request, string path) =>
        {
            if (request.Headers.Authorization != $"Bearer {token}")
                return Fail(401, "Missing or wrong Bearer token");
            try
            {
                // {TypeName}[/action][/json|/xml]: the segment picks the reply's format, the default being data contract XML.
                var segments = path.Split('/').ToList();
                var format = segments[^1] switch { "json" => SerializationType.Json, "xml" => SerializationType.Xml, _ => SerializationType.Unknown };
                if (format != SerializationType.Unknown)
                    segments.RemoveAt(segments.Count - 1);
                var action = Actions.Contains(segments[^1]) ? segments[^1] : "";
                if (action != "")
                    segments.RemoveAt(segments.Count - 1);
                var name = segments[^1];
                var type = typeof(TablePrerequisite).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(TablePrerequisite).IsAssignableFrom(t) && !t.IsAbstract);
                if (type == null)
                    return Fail(404, $"No record service for {name}");

                object body = null;
                if (HttpMethods.IsPost(request.Method))
                {
                    // A body is read in the format it was written in, and the reply is written in that format too.
                    var text = await request.ReadBodyAsString();
                    format = "application/json".HasSameMediaType(request.ContentType) ? SerializationType.Json
                        : text.Contains("schemas.datacontract.org") ? SerializationType.DataContractXml : SerializationType.Xml;
                    body = format switch
                    {
                        SerializationType.Json => text.DeserializeFromJson(type),
                        SerializationType.Xml => text.DeserializeGenericXML(type),
                        _ => text.DeserializeDataContractXML(type),
                    } ?? throw new InvalidOperationException($"No {name} in the body");
                }

                lock (records)
                {
                    var stored = records.TryGetValue(name, out var found) ? found : records[name] = [];
                    if (action == "log" && body != null)
                        logged.Add(body);
                    Guid id = request.Query.ContainsKey("id") ? Guid.Parse(request.Query["id"]) : Guid.Empty;
                    object reply = (request.Method, action) switch
                    {
                        ("POST", "") => stored[((IGloballyUnique)body).Id] = (IGloballyUnique)body,
                        ("POST", "log") => true,
                        ("DELETE", "") => stored.Remove(id),
                        ("GET", "") => stored.GetValueOrDefault(id),
                        ("GET", "ListAll") => ToList(type, stored.Values),
                        ("GET", "ListAllTags") => ToList(typeof(EvvovelTag), records.GetValueOrDefault(nameof(EvvovelTag), []).Values
                            .Where(t => stored.ContainsKey(((EvvovelTag)t).ItemId))),
                        ("GET", "GetAllByCreatedDay") => ToList(type, stored.Values.Where(r => ((IAuditable)r).Created.ToUniversalTime().Date
                            == new DateTime(int.Parse(request.Query["year"]), int.Parse(request.Query["month"]), int.Parse(request.Query["day"])))),
                        _ => throw new InvalidOperationException($"No route {request.Method} {path}"),
                    };
                    if (reply == null || reply is false)
                        return Fail(404, $"No {name} with id {id}");
                    return Results.Text(SerializationHelper.Serialize(reply, format), format == SerializationType.Json ? "application/json" : "application/xml");
                }
            }
            catch (Exception error)
            {
                return Fail(400, error.Message);
            }
        });
        return app;
    }

    private static IList ToList(Type type, IEnumerable<object> items)
    {
        var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
        foreach (var item in items)
            list.Add(item);
        return list;
    }

    private static IResult Fail(int status, string message) => Results.Json(new { error = message }, statusCode: status);
}
