/*
 * Deletes a model by its Guid id, returning an OperationResult for that model type.
 */
using System;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    public interface IDataDeleter<TModel> where TModel : IGloballyUnique
    {
        Task<OperationResult<TModel>> DeleteAsync(Guid id);
    }
}
