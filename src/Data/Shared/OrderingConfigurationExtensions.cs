using System.Collections.Generic;
using System.Linq;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Applies a list of <see cref="OrderingConfiguration{TModel}"/> to a sequence.
    /// </summary>
    public static class OrderingConfigurationExtensions
    {
        /// <summary>
        /// Orders by the first configuration, then by each of the others in turn.
        /// </summary>
        public static IEnumerable<TModel> OrderBy<TModel>(this IEnumerable<TModel> models, IEnumerable<OrderingConfiguration<TModel>> orderBy)
        {
            IOrderedEnumerable<TModel>? ordered = null;
            foreach (var config in orderBy)
            {
                var key = config.Expression.Compile();
                if (ordered == null)
                    ordered = config.IsDescending ? models.OrderByDescending(key) : models.OrderBy(key);
                else
                    ordered = config.IsDescending ? ordered.ThenByDescending(key) : ordered.ThenBy(key);
            }
            return ordered ?? models;
        }
    }
}
