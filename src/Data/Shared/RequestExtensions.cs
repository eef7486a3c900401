using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Contains extension methods for <see cref="HttpRequest"/>
/// </summary>
public static class RequestExtensions
{
    /// <summary>
    /// Reads the whole body of the request asynchronously as a string
    /// If the <see cref="HttpRequest.Body"/> <see cref="Stream"/> is not seekable, buffering is enabled first
    /// </summary>
    public static async Task<string> ReadBodyAsString(this HttpRequest request, Encoding encoding = null)
	{
		// this only works if the body stream is able to be seeked
		if (!request.Body.CanSeek)
			request.EnableBuffering();

		// reset position to 0, just in case
		request.Body.Position = 0;

		// The reader is not disposed here, so the body stream stays open for later reads.
		var text = await new StreamReader(request.Body, encoding ?? Encoding.UTF8).ReadToEndAsync().ConfigureAwait(false);

		// finally, reset the stream to position 0 so we don't mess anything
		request.Body.Position = 0;

		return text;
	}

	/// <summary>
	/// Reads the whole body of the request asynchronously and tries to deserialize it into the given model type by using XML Serialization
	/// If text is empty, returns the default value.
	/// </summary>
	public static async Task<TModel> ReadXmlBodyAsync<TModel>(this HttpRequest request, Encoding encoding = null)
	{
		var text = await request.ReadBodyAsString(encoding);

		// An empty body yields default(TModel), i.e. null for reference types, instead of a
		// deserialization error.
		if (string.IsNullOrEmpty(text)) return default;

		var model = SerializationHelper.Deserialize<TModel>(text, SerializationType.DataContractXml);

		return model;
	}

    /// <summary>
    /// Reads the whole body of the request asynchronously and tries to deserialize it into the given model type by using JSON Serialization
    /// If text is empty, returns the default value.
    /// </summary>
    public static async Task<TModel> ReadJsonBodyAsync<TModel>(this HttpRequest request, Encoding encoding = null)
	{
		var text = await request.ReadBodyAsString(encoding);

		// An empty body yields default(TModel), i.e. null for reference types, instead of a
		// deserialization error.
		if (string.IsNullOrEmpty(text)) return default;

		var model = SerializationHelper.Deserialize<TModel>(text, SerializationType.Json);

		return model;
	}
	#region GetFormValues

	/// <summary>
	/// Gets a <see cref="Dictionary{TKey,TValue}"/> from the form values of the request
	/// </summary>
	public static Dictionary<string, string> GetFormValues(this HttpRequest request)
	{
		// Keys are unique per collection; a key sent several times is joined into one
		// comma-separated string by StringValues.ToString.
		return request.Form.ToDictionary(m => m.Key, m => m.Value.ToString());
	}

	/// <summary>
	/// Gets a <see cref="Dictionary{TKey,TValue}"/> from the query values of the request
	/// </summary>
	public static Dictionary<string, string> GetQueryValues(this HttpRequest request)
	{
		return request.Query.ToDictionary(m => m.Key, m => m.Value.ToString());
	}

	/// <summary>
	/// Gets the form data if the request content type is a form, or gets the query string data otherwise
	/// </summary>
	public static Dictionary<string, string> GetFormOrQueryValues(this HttpRequest request)
	{
		// Never mixes sources: form data wins whenever the content type is a form, and query
		// values are then ignored.
		return request.HasFormContentType == true ? request.GetFormValues() : request.GetQueryValues();
	}

	#endregion

	#region TryGetFormValues

	/// <summary>
	/// Gets form values from the request - a TryGet pattern method that returns true or false
	/// if successful, and an empty but failsafe dictionary if failed
	/// </summary>
	public static bool TryGetFormValues(this HttpRequest request, out Dictionary<string, string> formValues)
	{
		// Reading Form can throw when the body is not valid form data; the exception is swallowed
		// and reported as false.
		try
		{
			formValues = request.GetFormValues();
			return true;
		}
		catch (Exception)
		{
			formValues = new Dictionary<string, string>();
			return false;
		}
	}

	/// <summary>
	/// Gets query values from the request - a TryGet pattern method that returns true or false
	/// if successful, and an empty but failsafe dictionary if failed
	/// </summary>
	public static bool TryGetQueryValues(this HttpRequest request, out Dictionary<string, string> formValues)
	{
		try
		{
			formValues = request.GetQueryValues();
			return true;
		}
		catch (Exception)
		{
			formValues = new Dictionary<string, string>();
			return false;
		}
	}

	/// <summary>
	/// Gets query values or the request depending on if it has a form content type or not
	/// a TryGet pattern method that returns true or false
	/// if successful, and an empty but failsafe dictionary if failed
	/// </summary>
	public static bool TryGetFormOrQueryValues(this HttpRequest request, out Dictionary<string, string> formValues)
	{
		// The out value is always assigned, even before either attempt runs.
		formValues = new Dictionary<string, string>();

		// The source matching the content type is tried first and the other is a fallback; the
		// result comes from whichever attempt ran last.
		if (!request.HasFormContentType)
		{
			var result = request.TryGetQueryValues(out formValues);
			if(result == false)
			{
				result = request.TryGetFormValues(out formValues);
			}

			return result;
		}
		else
		{
			var result = request.TryGetFormValues(out formValues);
			if (result == false)
			{
				result = request.TryGetQueryValues(out formValues);
			}

			return result;
		}
	}
	#endregion
}
