using System.Collections.Concurrent;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A collection of factory methods to build out datareaders for the system
    /// </summary>
    public static class DataReaders
    {
        /// <summary>
        /// This is keyed by model type, so each model type has at most one registered reader.
        /// </summary>
        internal static ConcurrentDictionary<Type, object> DataReaderStore = new ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Registers a data reader using any IGloballyUniqueModel
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="dataReader"></param>
        public static void RegisterDataReader<TModel>(IDataReader<TModel> dataReader) where TModel : IGloballyUnique
        {
            // Registering again for the same model type replaces the earlier reader, so the last
            // registration wins.
            DataReaderStore.AddOrUpdate(typeof(TModel),
              dataReader,
              (key, old) =>
              {
                  return dataReader;
              });
        }


        /// <summary>
        /// Gets a data reader for a model type
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <returns></returns>
        public static IDataReader<TModel>? GetDataReader<TModel>() where TModel : IGloballyUnique
        {
            // Dedicated readers are checked first, so a registered reader takes priority over a
            // repository for the same type.
            if (DataReaderStore.TryGetValue(typeof(TModel), out object? dataReader))
            {
                // The "as" cast gives null when the stored object does not implement the requested
                // interface, so a null result can mean either no registration or a type mismatch.
                return dataReader as IDataReader<TModel>;
            }
            //sometimes we don't register both readers and repositories
            if (Repositories.RepositoryStore.TryGetValue(typeof(TModel), out object? repo))
            {
                return repo as IDataReader<TModel>;
            }

            return null;
        }

        /// <summary>
        /// Gets a data reader for a model type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IDataObjectReader? GetDataObjectReader(Type type)
        {
            // This is the non-generic lookup for callers that only hold a Type at runtime; it uses
            // the same reader-then-repository order.
            if (DataReaderStore.TryGetValue(type, out object? dataReader))
            {
                return dataReader as IDataObjectReader;
            }
            //sometimes we don't register both readers and repositories
            if (Repositories.RepositoryStore.TryGetValue(type, out object? repo))
            {
                return repo as IDataObjectReader;
            }

            return null;
        }

    }


}
