using System.Reflection;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A set of methods to assist in calling methods on data readers
    /// </summary>
    public static class DataReaderHelper
    {

        /// <summary>
        /// Get a data object from the data reader
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public static async Task<object> GetObject(Guid id, object dataReader)
        {
            if (dataReader == null)
            {
                throw new ArgumentException("Data Reader must not be null");
            }

            // The method is looked up by name at runtime, so any reader with a public GetAsync
            // works here, whether or not it implements a known interface.
            MethodInfo? getAsync = dataReader.GetType().GetMethod("GetAsync");
            if (getAsync == null)
            {
                throw new InvalidOperationException("Unable to find method on data reader");
            }
            // The id is passed as the only argument, so the GetAsync that is found must take a
            // single Guid, or Invoke throws.
            Task? asyncCall = getAsync.Invoke(dataReader, new object[] { id }) as Task;
            // Awaited first, so Result is read from a finished task without blocking, and a
            // failure arrives as the reader's own exception.
            await asyncCall.ConfigureAwait(false);
            return asyncCall.GetType().GetProperty("Result").GetValue(asyncCall);

        }

    }
}
