/*
 * Keeps models in a thread-safe dictionary keyed by each model's Id, so writing a model whose Id
 * is already present replaces the stored one, and nothing is saved outside the process. Writes
 * stamp audit fields and return an OperationResult that reports success. Reads look up or
 * enumerate the dictionary, and filtering and paging compile the given expressions and run them as
 * LINQ over the stored values. Every method finishes synchronously and hands back an already
 * completed task.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;


namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// <inheritdoc/>
    /// Not an actual repository, as it doesn't write anywhere. This is useful for storing data in memory
    /// </summary>
    public class InMemoryRepository<TModel> : IFilterableDataRepository<TModel> where TModel : IGloballyUnique
    {
        private ConcurrentDictionary<Guid, TModel> DataStore = new ConcurrentDictionary<Guid, TModel>();

        /// <summary>
        /// Constructor for a <see cref="InMemoryRepository{TModel}"/>
        /// </summary>
        public InMemoryRepository()
        {

        }
        /// <inheritdoc/>
        public Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model, Guid userId)
        {
            // The stamp runs on every call, updates included, so Created and CreatedBy reflect the
            // latest write rather than the first.
            if (model is IAuditable audit) //if this object is auditable, update the audit trail for it
            {
                audit.Created = DateTime.UtcNow;
                audit.CreatedBy = userId;
            }
            // Both the add and the update factory return the incoming model, so this is an
            // unconditional upsert by Id.
            DataStore.AddOrUpdate(model.Id,
                        (key) =>
                        {
                            return model;
                        },
                        (key, old) =>
                        {
                            return model;
                        });

            return Task.FromResult(new OperationResult<TModel>()
            {
                IsSuccess = true,
                Model = model,
                Message = $"Updated type: {typeof(TModel)} with id: {model.Id}",
                UserFriendlyMessage = "Update completed successfully"
            });
        }

        /// <inheritdoc/>
        [Obsolete("Use AddOrUpdateAsync with the user id specified")]
        public Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model)
        {
            // Auditable models written through this overload get Guid.Empty as CreatedBy.
            return AddOrUpdateAsync(model, Guid.Empty);
        }

        /// <inheritdoc/>
        public Task<OperationResult<TModel>> DeleteAsync(Guid id, Guid userId)
        {
            TModel? model = default;
            // When the id is absent, TryRemove leaves model at default, and the result below still
            // reports success, with a default Model.
            DataStore.TryRemove(id, out model);

            return Task.FromResult(new OperationResult<TModel>()
            {
                IsSuccess = true,
                Model = model,
                Message = $"Deleted type: {typeof(TModel)} with id: {id}",
                UserFriendlyMessage = "Delete completed successfully"
            });
        }

        /// <inheritdoc/>
        [Obsolete("Use DeleteAsync with the user id specified")]
        public Task<OperationResult<TModel>> DeleteAsync(Guid id)
        {
            return DeleteAsync(id, Guid.Empty);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<TModel>> GetAllAsync()
        {
            await Task.CompletedTask;
            // The Select is deferred, so the dictionary is read when the caller enumerates the
            // result, not when the task completes.
            return DataStore.Select(m => m.Value);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<object>> GetAllObjectsAsync()
        {
            await Task.CompletedTask;
            return DataStore.Select(m => m.Value).Cast<object>();
        }

        /// <inheritdoc/>
        public Task<TModel?> GetAsync(Guid id)
        {
            if (DataStore.TryGetValue(id, out TModel? model))
            {
                return Task.FromResult((TModel?)model);
            }
            return Task.FromResult((TModel?)default);
        }

        /// <inheritdoc/>
        public async Task<object?> GetObjectAsync(Guid id)
        {
            return await GetAsync(id);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<TModel>> GetFilteredAsync(Expression<Func<TModel, bool>> predicate)
        {
            await Task.CompletedTask;
            if (predicate == null)
            {
                return await GetAllAsync();
            }
            Func<TModel, bool> funcRun = predicate?.Compile();
            return DataStore.Select(m => m.Value).Where(funcRun);
        }

        /// <inheritdoc/>
        public async Task<PageResult<TModel>> GetPageAsync(Expression<Func<TModel, bool>> predicate = null, IEnumerable<OrderingConfiguration<TModel>> orderBy = null, int pageSize = 0, int pageNumber = 0)
        {
            await Task.CompletedTask;
            if (predicate == null)
            {
                predicate = m => true;
            }

            List<OrderingConfiguration<TModel>> orderList = orderBy?.ToList() ?? new List<OrderingConfiguration<TModel>>();

            // With no ordering given, results are sorted by Id, so every page is cut from the same
            // order.
            if (!orderList.Any())
            {
                //if there are not order by rules, add these by default.
                orderList.Add(new OrderingConfiguration<TModel>()
                {
                    Expression = (m) => m.Id
                });
            }
            Func<TModel, bool> funcRun = predicate.Compile();

            // Pages start at 1, and page 0 and page 1 both start at offset 0. For example,
            // pageNumber 3 with pageSize 10 gives offset 20, so items 21 to 30 are taken.
            int offset = Math.Max(pageNumber - 1, 0) * pageSize;

            IEnumerable<TModel> returnedModels = DataStore.Select(m => m.Value).Where(funcRun).OrderBy(orderList).Skip(offset).Take(pageSize);
            // Checks for at least one match past this page, which is Skip(30) in the example
            // above. This query runs now, while returnedModels stays deferred until Results is
            // enumerated. With the default pageSize of 0, Results is empty and this reports
            // whether any match exists past the offset.
            bool anyMore = DataStore.Select(m => m.Value).Where(funcRun).OrderBy(orderList).Skip(offset + pageSize).Any();
            return new PageResult<TModel>()
            {
                Results = returnedModels,
                PageNumber = pageNumber,
                PageSize = pageSize,
                HasMoreResults = anyMore
            };
        }
    }
}
