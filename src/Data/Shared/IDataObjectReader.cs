using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Untyped reader, for callers that do not know the model type at compile time.
    /// </summary>
    public interface IDataObjectReader
    {
        Task<object> GetObjectAsync(Guid id);
        Task<IEnumerable<object>> GetAllObjectsAsync();
    }
}
