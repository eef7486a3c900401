/*
 * Dispatches serialisation and deserialisation to a format-specific helper according to a
 * SerializationType value. Unknown is treated as DataContractXml. DataContractXml and Xml go to
 * the XMLHelper extensions, and Json goes to JsonHelper. Any other value throws
 * InvalidOperationException, in both directions. Deserialize mirrors Serialize branch for branch,
 * so text written with one format must be read back with the same format value; Unknown matches
 * DataContractXml on both sides.
 */
using System;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Helpers;

public static class SerializationHelper
{
    public static string Serialize<TModel>(this TModel model, SerializationType serializationType)
    {
        // Defaulting here means Serialize(model, Unknown) produces the same text as
        // Serialize(model, DataContractXml).
        if (serializationType == SerializationType.Unknown)
        {
            serializationType = SerializationType.DataContractXml;
        }

        var serializedData = default(string);

        // A format value not handled by these three branches throws, so a format added to
        // SerializationType later also needs a branch here and in Deserialize.
        if (serializationType == SerializationType.DataContractXml)
            serializedData = model.SerializeToDataContractXML();
        else if (serializationType == SerializationType.Xml)
            serializedData = model.SerializeToGenericXML<TModel>();
        else if (serializationType == SerializationType.Json)
            serializedData = JsonHelper.SerializeToJson(model);
        else
            throw new InvalidOperationException(
                $"Serialization of type {serializationType} is not supported");

        return serializedData;
    }

    public static TModel Deserialize<TModel>(this string serialized, SerializationType serializationType)
    {
        // Uses the same default as Serialize, so Unknown round-trips consistently.
        if (serializationType == SerializationType.Unknown)
        {
            serializationType = SerializationType.DataContractXml;
        }

        var deserializedObj = default(TModel);

        if (serializationType == SerializationType.DataContractXml)
            deserializedObj = serialized.DeserializeDataContractXML<TModel>();
        else if (serializationType == SerializationType.Xml)
            deserializedObj = serialized.DeserializeGenericXML<TModel>();
        else if (serializationType == SerializationType.Json)
            deserializedObj = JsonHelper.DeserializeFromJson<TModel>(serialized);
        else
            throw new InvalidOperationException(
                $"Serialization of type {serializationType} is not supported");

        return deserializedObj;
    }
}
