/*
 * Adds or updates one IGloballyUnique model asynchronously, returning an OperationResult of that
 * type.
 */
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{
    public interface IDataWriter<TModel> where TModel : IGloballyUnique
    {
        Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model);
    }
}
