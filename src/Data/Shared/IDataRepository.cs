using System;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Reads, writes and deletes models, recording the user who made the change.
    /// </summary>
    public interface IDataRepository<TModel> : IDataReader<TModel>, IDataWriter<TModel>, IDataDeleter<TModel> where TModel : IGloballyUnique
    {
        Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model, Guid userId);
        Task<OperationResult<TModel>> DeleteAsync(Guid id, Guid userId);
    }

    /// <summary>
    /// A repository that can also filter and page its models.
    /// </summary>
    public interface IFilterableDataRepository<TModel> : IDataRepository<TModel>, IFilterableDataReader<TModel> where TModel : IGloballyUnique
    {
    }
}
