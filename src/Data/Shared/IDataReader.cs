using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Interface providing generic methods for retrieving data. This will be used either indirectly or directly by
    /// the majority of the application.
    /// </summary>
    public interface IDataObjectReader
    {
        /// <summary>
        /// Gets a model asynchronously by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <remarks>Uses the same underlying method as <see cref="IDataReader{TModel}.GetAsync(Guid)"/>, but allows for easier use by reflection</remarks>
        Task<object?> GetObjectAsync(Guid id);


        /// <summary>
        /// Get all objects from the repository
        /// </summary>
        /// <remarks>Uses the same underlying method as <see cref="IDataReader{TModel}.GetAllAsync()"/>, but allows for easier use by reflection</remarks>
        /// <returns></returns>
        Task<IEnumerable<object>> GetAllObjectsAsync();
    }

    /// <summary>
    /// A generic interface for managing data of IGloballyUniqueModel
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <remarks>Initially, this will merge both SerializedRepositories (file read) and SQL repositories.</remarks>
    public interface IDataReader<TModel> : IDataObjectReader where TModel : IGloballyUnique
    {

        /// <summary>
        /// Gets a model asynchronously by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <remarks>See <see cref="IDataObjectReader.GetObjectAsync(Guid)"/>, as the underlying method to this one only casts the type.</remarks>
        Task<TModel?> GetAsync(Guid id);


        /// <summary>
        /// Get all models from the repository
        /// </summary>
        /// <remarks>See <see cref="IDataObjectReader.GetAllObjectsAsync"/>, as the underlying method to this one only casts the type.</remarks>
        /// <returns></returns>
        Task<IEnumerable<TModel>> GetAllAsync();
    }

}
