/*
 * Cache contract to clear, load asynchronously and read cached items; the generic form adds a list
 * typed to an IGloballyUnique model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    public interface IDataCache
    {
        void ClearCache();
        Task LoadCache();
        List<object> GetCachedObjects();
    }
    public interface IDataCache<TModel> : IDataCache where TModel : IGloballyUnique
    {
        List<TModel> GetCachedModels();
    }
}
