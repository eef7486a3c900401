namespace Evvovel.Core.Data.Shared
{

    /// <summary>
    /// Communicate operation (action) results from the system's business and data layer
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// A boolean representation of operation result - true is success, false is not
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// A system message that is suitable for logging- keep this user readable
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// A message designed to show to a person on the user interface layer
        /// </summary>
        public string UserFriendlyMessage { get; set; }
    }

    /// <summary>
    /// Communicate operation (action) results from the system's business and data layer
    /// </summary>
    public class OperationResult<TModel> : OperationResult
    {

        /// <summary>
        /// The model that had the operation applied to it
        /// </summary>
        public TModel Model { get; set; }
    }
}
