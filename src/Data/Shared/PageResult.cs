using System.Collections.Generic;

namespace Evvovel.Core.Data.Shared
{

    /// <summary>
    /// Store paging results for communication from the data layer to the rest of the application
    /// </summary>
    public class PageResult<TModel>
    {


        /// <summary>
        /// The actual results to be displayed to the user. 
        /// </summary>
        /// <remarks>If the expected result is a single record, return the single record in an enumerable with a pagesize of 1</remarks>
        public IEnumerable<TModel> Results { get; set; }

        /// <summary>
        /// The expected page size of the result
        /// </summary>
        /// <remarks>The number of results to display per page</remarks>
        public int PageSize { get; set; }

        /// <summary>
        /// The page number that was requested
        /// </summary>
        /// <remarks>Indexed on 1 , so that page 1 is the first chunk of results</remarks>
        public long PageNumber { get; set; }

        /// <summary>
        /// If there are more results past the page number given
        /// </summary>
        /// <remarks>Used to indicate that that "Next" button on a pagination control should be enabled.</remarks>
        public bool HasMoreResults { get; set; }
    }
}
