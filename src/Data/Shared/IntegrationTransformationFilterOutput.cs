namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents the output values of the Filter.
    /// </summary>
    public class IntegrationTransformationFilterOutput
    {
        /// <summary>
        /// Whether the row should be ignored from transformation.
        /// </summary>
        public bool Ignore { get; set; }
        /// <summary>
        /// Any logs generated during the filter phase.
        /// </summary>
        public List<IntegrationLogRecord> Logs { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public IntegrationTransformationFilterOutput()
        {
            // Logs starts as an empty list so callers can add entries straight away without a null
            // check.
            Logs = new List<IntegrationLogRecord>();
        }
    }
}
