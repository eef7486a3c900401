using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// GetAllAsync returns every record, with no filtering or paging.
    /// </summary>
    public interface IDataReader<TModel> where TModel : IGloballyUnique
    {
        Task<TModel> GetAsync(Guid id);
        Task<IEnumerable<TModel>> GetAllAsync();
    }
}
