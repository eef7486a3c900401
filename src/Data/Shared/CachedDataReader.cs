using System;
using Evvovel.Core.Data.Shared.Extensions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A data reader implementation that wraps another reader in cache
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class CachedDataReader<TModel> : IDataReader<TModel>, IDataCache<TModel> where TModel : IGloballyUnique
    {
        private IDataReader<TModel> BaseReader { get; set; }

        private TimeSpan CacheDuration { get; set; }
        /// <summary>
        /// This starts at MinValue, so the first GetAllAsync call always finds the cache expired
        /// and loads it.
        /// </summary>
        private DateTimeOffset LastGetAll { get; set; }

        /// <summary>
        /// Creates an instance wrapping a base reader, and caches it for 10 minutes
        /// </summary>
        /// <param name="baseReader"></param>
        public CachedDataReader(IDataReader<TModel> baseReader) : this(baseReader, TimeSpan.FromMinutes(10))
        {

        }

        private ConcurrentDictionary<Guid, CachedModel> Cache = new ConcurrentDictionary<Guid, CachedModel>();

        /// <summary>
        /// Creates an instance wrapping a base reader, specifically defining how long to cache it
        /// </summary>
        /// <param name="baseReader"></param>
        public CachedDataReader(IDataReader<TModel> baseReader, TimeSpan cacheDuration)
        {
            BaseReader = baseReader;
            CacheDuration = cacheDuration;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<TModel>> GetAllAsync()
        {
            // An expired full load clears every entry before reloading, so items removed from the
            // base reader disappear as well.
            if (LastGetAll.Add(CacheDuration) < DateTimeOffset.Now)
            {
                ClearCache();
                await LoadCache();
            }
            // Clones are handed out, so callers cannot change cached instances.
            return Cache.Select(m => m.Value.Model.Clone());
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<object>> GetAllObjectsAsync()
        {
            return (await GetAllAsync()).Cast<object>();
        }

        /// <inheritdoc/>
        public async Task<TModel?> GetAsync(Guid id)
        {
            bool foundInCache = Cache.TryGetValue(id, out CachedModel? cacheValue);

            // Expiry is tracked per item, so a single entry is refreshed without waiting for the
            // whole set to expire.
            if ((foundInCache && cacheValue.RetrievalDate.Add(CacheDuration) < DateTimeOffset.Now) || !foundInCache) // if the cache value is too old, or the model isn't in the cache
            {
                TModel? model = await BaseReader.GetAsync(id);
                // When the base reader returns null, any stale entry stays in the cache and the
                // method returns default.
                if (model != null)
                {
                    cacheValue = new CachedModel() { Model = model, RetrievalDate = DateTimeOffset.Now }; //replace the cache model with a new one with the current datetime
                    // The entry is keyed by model.Id rather than the requested id.
                    Cache.AddOrUpdate(model.Id, (m) => cacheValue, (p, old) => cacheValue);
                    return model.Clone();
                }
                return default;

            }

            return cacheValue.Model.Clone();

        }

        /// <inheritdoc/>
        public async Task<object?> GetObjectAsync(Guid id)
        {
            return await GetAsync(id);
        }

        /// <inheritdoc/>
        public List<TModel> GetCachedModels()
        {
            return Cache.Values.Select(m => m.Model).ToList();
        }

        /// <inheritdoc/>
        public List<object> GetCachedObjects()
        {
            return Cache.Values.Select(m => m.Model as object).ToList();
        }

        /// <inheritdoc/>
        public async Task LoadCache()
        {
            IEnumerable<TModel> models = await BaseReader.GetAllAsync();
            // The timestamp is taken after the fetch completes, so every entry from this load
            // shares the same retrieval time.
            LastGetAll = DateTimeOffset.Now;
            foreach (TModel model in models)
            {
                CachedModel cacheValue = new CachedModel() { Model = model, RetrievalDate = LastGetAll };
                Cache.AddOrUpdate(model.Id, (m) => cacheValue, (id, old) => cacheValue);
            }
        }
        /// <inheritdoc/>
        public void ClearCache()
        {
            Cache.Clear();
            LastGetAll = DateTimeOffset.MinValue;

        }
        internal class CachedModel
        {
            internal TModel Model { get; set; }
            internal DateTimeOffset RetrievalDate { get; set; }
        }
    }
}
