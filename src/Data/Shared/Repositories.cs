using Evvovel.Core.Data.Shared;
using System.Collections.Concurrent;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A collection of factory methods to build out datareaders for the system
    /// </summary>
    public static class Repositories
    {
        /// <summary>
        /// This is keyed by model type, so each model type has one repository;
        /// DataReaders.GetDataReader also reads from this store as a fallback.
        /// </summary>
        internal static ConcurrentDictionary<Type, object> RepositoryStore = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Registers a data reader using any IGloballyUniqueModel
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="repo"></param>
        public static void RegisterDataReader<TModel>(IDataRepository<TModel> repo) where TModel : IGloballyUnique
        {
            // Registering again for the same type replaces the earlier repository.
            RepositoryStore.AddOrUpdate(typeof(TModel),
              repo,
              (key, old) =>
              {
                  return repo;
              });
        }


        /// <summary>
        /// Gets a data repo for a model type
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <returns></returns>
        public static IDataRepository<TModel>? GetDataReader<TModel>() where TModel : IGloballyUnique
        {
            if (RepositoryStore.TryGetValue(typeof(TModel), out object? dataRepository))
            {
                // This gives null when the stored object is not an IDataRepository of this model
                // type.
                return dataRepository as IDataRepository<TModel>;
            }

            return null;
        }

    }


}
