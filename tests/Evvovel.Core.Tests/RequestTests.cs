/*
 * Checks reading ASP.NET Core request bodies, form and query values, content type helpers and the
 * flattening of models. Each request is built over a body that cannot seek. Form values are used
 * when the content type is form-encoded, and otherwise the query values are. Nested models become
 * dotted or bracketed key pairs and a query string.
 */
using System.IO.Pipelines;
using System.Runtime.Serialization;
using System.Text;
using Evvovel.Core.Helpers;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace Evvovel.Core.Tests;

/// <summary>S2: reading ASP.NET Core requests; S3: flattening a model to pairs or a query string.</summary>
public class RequestTests
{
    /// <summary>A caller's form model, its fields named by attributes.</summary>
    public class SignUp
    {
        /// <summary>
        /// The DataMember name is the key "name" the form uses.
        /// </summary>
        [DataMember(Name = "name")] public string Name { get; set; } = "";
        /// <summary>
        /// The JsonProperty name supplies the key "count".
        /// </summary>
        [JsonProperty("count")] public int Count { get; set; }
    }

    private static HttpRequest Request(string body, string contentType, Encoding encoding)
    {
        var request = new DefaultHttpContext().Request;
        request.ContentType = contentType;
        // Not seekable, as a server's request body is.
        request.Body = PipeReader.Create(new MemoryStream(encoding.GetBytes(body))).AsStream();
        return request;
    }

    [Fact]
    public async Task RequestExtensions_ReadBody_AsStringJsonAndXml()
    {
        var tag = new EvvovelTag { Tag = "Nörth" };
        // The JSON is written as UTF-16 and the content type says so, so the reader must take its
        // encoding from the content type to get "Nörth" back.
        var request = Request(tag.Serialize(SerializationType.Json), "application/json; charset=utf-16", Encoding.Unicode);

        Assert.Equal("Nörth", (await request.ReadJsonBodyAsync<EvvovelTag>(request.ContentType.GetEncoding())).Tag);
        // A second read returns the whole JSON, so the body must still be readable after the first
        // read.
        Assert.Equal(tag.Serialize(SerializationType.Json), await request.ReadBodyAsString(Encoding.Unicode));

        request = Request(tag.Serialize(SerializationType.DataContractXml), "application/xml", Encoding.UTF8);
        // The XML body is DataContract XML.
        Assert.Equal(tag.Id, (await request.ReadXmlBodyAsync<EvvovelTag>()).Id);
    }

    [Fact]
    public void RequestExtensions_FormOrQuery_IntoACallersModel()
    {
        // The + in form data decodes to a space.
        var request = Request("name=Ada+L&count=3", "application/x-www-form-urlencoded", Encoding.UTF8);
        request.QueryString = new QueryString("?name=query");

        var signUp = HostingHelpers.DeserializeFromUrlEncodedProperties<SignUp>(request.GetFormOrQueryValues());
        // The form's name wins over the query's.
        Assert.Equal(("Ada L", 3), (signUp.Name, signUp.Count));
        Assert.True(request.TryGetFormOrQueryValues(out var values));
        Assert.Equal("3", values["count"]);
        Assert.Equal("query", request.GetQueryValues()["name"]);
        // A key with no matching property throws.
        Assert.Throws<InvalidOperationException>(() => HostingHelpers.DeserializeFromUrlEncodedProperties<SignUp>(new Dictionary<string, string> { ["age"] = "3" }));

        // text/plain is not form content, so the query's name is used and TryGetFormValues fails
        // with an empty set.
        request = Request("name=Ada", "text/plain", Encoding.UTF8);
        request.QueryString = new QueryString("?name=query");
        Assert.Equal("query", request.GetFormOrQueryValues()["name"]);
        Assert.False(request.TryGetFormValues(out var form));
        Assert.Empty(form);
    }

    [Fact]
    public void ContentTypeAndStringExtensions_CompareMediaTypesAndPickEncodings()
    {
        // Media types are compared ignoring case and parameters such as charset.
        Assert.True("application/json".HasSameMediaType("Application/JSON; charset=utf-8"));
        Assert.False("application/json".HasSameMediaType("text/json"));
        // No charset gives UTF-8 for application/json but null for text/plain.
        Assert.Equal(Encoding.UTF8, "application/json".GetEncoding());
        Assert.Equal(Encoding.Unicode, "text/plain; charset=utf-16".GetEncoding());
        Assert.Null("text/plain".GetEncoding());
        // Compared against a fixed Base64 string.
        Assert.Equal("TsO2cnRo", "Nörth".EncodeToBase64());
    }

    [Fact]
    public void ApiObjectExtensions_FlattenNestedObjectsAndLists()
    {
        var link = new Link { LinkText = "Privacy & terms" };
        var data = new EntityInheritableData
        {
            BrandName = "Acme",
            LocalizedCustomization = [new EntityLocalizedInheritableData { FooterLinks = [link] }],
        };

        // By default nested names join with dots and list items take [index].
        var dotted = data.SerializeToDictionary();
        var bracketed = data.SerializeToDictionary(useBracketNotation: true);

        Assert.Equal("Privacy & terms", dotted["LocalizedCustomization[0].FooterLinks[0].LinkText"]);
        // Dates are written in the round-trip "o" format.
        Assert.Equal(link.Created.ToString("o"), dotted["LocalizedCustomization[0].FooterLinks[0].Created"]);
        // Bracket notation puts each nested name in brackets.
        Assert.Equal("Privacy & terms", bracketed["LocalizedCustomization[0][FooterLinks][0][LinkText]"]);
        Assert.Equal("Acme", bracketed["BrandName"]);
        // The query string opens with ? and BrandName; values are URL-encoded, & as %26 and spaces
        // as +.
        Assert.StartsWith("?BrandName=Acme&", data.CreateQueryString());
        Assert.Contains("&LocalizedCustomization[0].FooterLinks[0].LinkText=Privacy+%26+terms&", data.CreateQueryString());
    }
}
