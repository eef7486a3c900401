using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Evvovel.Core.Data.Shared
{

    /// <summary>
    /// Implementing this interface allows dynamic filtering of return values (as compared to IDataReader, which must return all values).
    /// Used initially for validators that do work-queue style processing of models.
    /// IDataReader doesn't support paging, IFilterableDataReader (partially) does.
    ///     GetFilteredAsync doesn't support paging, GetPageAsync implements both
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public interface IFilterableDataReader<TModel> where TModel : IGloballyUnique
    {

        /// <summary>
        /// Filters with an expression predicate but does no paging.
        /// </summary>
        Task<IEnumerable<TModel>> GetFilteredAsync(Expression<Func<TModel, bool>> predicate);
        /// <summary>
        /// All parameters are optional. A page size and page number of 0 fall to the implementation
        /// to interpret.
        /// </summary>
        Task<PageResult<TModel>> GetPageAsync(Expression<Func<TModel, bool>> predicate = null,
            IEnumerable<OrderingConfiguration<TModel>> orderBy = null,
            int pageSize = 0,
            int pageNumber = 0);
    }
}
