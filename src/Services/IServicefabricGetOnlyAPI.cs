/*
 * Read-only contract returning a single T asynchronously, with no id parameter.
 */
using Evvovel.Core.Data.Shared;
using System.Threading.Tasks;

namespace Evvovel.Core.Services
{
    public interface IServiceFabricGetOnlyAPI<T>
    {
        Task<T> GetAsync(SerializationType serializationType = SerializationType.Unknown);
    }
}
