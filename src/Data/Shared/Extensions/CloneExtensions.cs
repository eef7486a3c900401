using Evvovel.Core.Helpers;

namespace Evvovel.Core.Data.Shared.Extensions
{
    /// <summary>
    /// Deep copies of models
    /// </summary>
    public static class CloneExtensions
    {
        /// <summary>
        /// Returns a deep copy made by a JSON round trip, or null for null.
        /// </summary>
        public static T Clone<T>(this T source)
        {
            if (source == null)
                return default!;
            return source.SerializeToJson(typeof(T)).DeserializeFromJson<T>()!;
        }
    }
}
