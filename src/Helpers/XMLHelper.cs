using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Helpers;

/// <summary>
/// Provides helper accessors for serializing objects to XML.
/// </summary>
public static class XMLHelper
{
    #region Serialization Helpers

    /// <summary>
    /// Takes an in-memory object (or an object graph) and creates
    /// static representation as XML. Wrapper method for DataContracts.
    /// </summary>
    /// <param name="obj">Object to Serialize.</param>
    /// <returns>XML representation of the serialized object.</returns>
    public static string SerializeToDataContractXML(this object obj)
    {
        string serializedString;
        // The reader wraps the same stream, so it reads back exactly what the serializer wrote
        // once the position is rewound.
        using (var stream = new MemoryStream())
        using (var reader = new StreamReader(stream))
        {
            // Create DataContractSerializer.
            DataContractSerializer contractSerializer = new DataContractSerializer(obj.GetType());

            // Write XML to memory stream.
            contractSerializer.WriteObject(stream, obj);

            // Stream position.
            stream.Position = 0;

            // Read serialized XML.
            serializedString = reader.ReadToEnd();
        }

        return serializedString;
    }

    /// <summary>
    /// The XML is re-encoded as UTF-8 before reading, so a declared encoding other than UTF-8 in
    /// the text may not match the bytes.
    /// </summary>
    public static object DeserializeDataContractXML(this string xml, Type toType)
    {
        using Stream memoryStream = new MemoryStream();
        var data = Encoding.UTF8.GetBytes(xml);

        memoryStream.Write(data, 0, data.Length);
        memoryStream.Position = 0;

        var serializer = new DataContractSerializer(toType);
        return serializer.ReadObject(memoryStream);
    }

    /// <summary>
    /// Throws InvalidCastException if the root element maps to a type not assignable to T.
    /// </summary>
    public static T DeserializeDataContractXML<T>(this string xml)
    {
        using Stream memoryStream = new MemoryStream();
        var data = Encoding.UTF8.GetBytes(xml);

        memoryStream.Write(data, 0, data.Length);
        memoryStream.Position = 0;

        var serializer = new DataContractSerializer(typeof(T));
        return (T)serializer.ReadObject(memoryStream);
    }

    /// <summary>
    /// Takes an in-memory object (or an object graph) and creates
    /// static representation as XML. Wrapper method for Generics.
    /// </summary>
    /// <param name="obj">Object to Serialize.</param>
    /// <returns>XML representation of the serialized object.</returns>
    public static string SerializeToGenericXML<T>(this T obj)
    {
        var resultXml = "";

        // Uses the runtime type, so the output root matches the actual object; a null obj throws
        // here.
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        // The UTF-8 writer makes the XML declaration say utf-8 instead of the utf-16 a plain
        // StringWriter would report.
        using (var textWriter = new Utf8StringWriter())
        using (var writer = XmlWriter.Create(textWriter))
        {
            serializer.Serialize(writer, obj);
            // Read inside the using block because the XmlWriter must flush into the text writer
            // first; reading after disposal also works, but reading before flush can return
            // partial XML.
            resultXml = textWriter.ToString();
        }

        return resultXml;
    }

    public static object DeserializeGenericXML(this string xml, Type objectType)
    {
        XmlSerializer serializer = new XmlSerializer(objectType);
        using StringReader sr = new StringReader(xml);
        return serializer.Deserialize(sr);
    }

    public static T DeserializeGenericXML<T>(this string xml)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using StringReader sr = new StringReader(xml);
        return (T)serializer.Deserialize(sr);
    }

    /// <summary>
    /// Serializes a model into XML format and returns it as an 
    /// instance of the System.Net.Http.HttpContent.    
    /// </summary>
    /// <param name="content">A model instance to be serialized</param>
    /// <returns>An instance of HttpContent that created using XML serialization format</returns>
    public static HttpContent CreateHttpContentXML<T>(this T content)
    {
        // Produces the plain XmlSerializer format, which is not interchangeable with the data
        // contract variant below.
        return content.CreateHttpStringContent(SerializationType.Xml);
    }

    /// <summary>
    /// Serializes a model into dataContract XML format and returns it as an 
    /// instance of the System.Net.Http.HttpContent.    
    /// </summary>
    /// <param name="content">A model instance to be serialized</param>
    /// <returns>An instance of HttpContent that created using dataContract XML serialization format</returns>
    public static HttpContent CreateHttpContentFromDataContractXML<T>(this T content)
    {
        return content.CreateHttpStringContent(SerializationType.DataContractXml);
    }

    #endregion
}

/// <summary>
/// Fixes problem with UTF-8. Ensures that System.Xml.XmlSerializer serializes
/// to UTF-8 correctly.
/// </summary>
/// <seealso cref="System.IO.StringWriter" />
public class Utf8StringWriter : StringWriter
{
    /// <summary>
    /// Gets the encoding.
    /// </summary>
    /// <value>
    /// The encoding.
    /// </value>
    public override Encoding Encoding
    {
        // Only the reported encoding changes; the text is still held as a .NET string.
        get { return Encoding.UTF8; }
    }
}
