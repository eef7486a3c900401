using System.Linq.Expressions;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A configuration object used for letting the data layer know how to sort query results for paging
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class OrderingConfiguration<TModel>
    {
        /// <summary>
        /// An expression which returns the value to be ordered by.
        /// </summary>
        public Expression<Func<TModel, object>> Expression { get; set; }

        /// <summary>
        /// If set to true, order will be descending, otherwise order will be the default for the 
        /// result. 
        /// </summary>
        public bool IsDescending { get; set; }
    }
}
