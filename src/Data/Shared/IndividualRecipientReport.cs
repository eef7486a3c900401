using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Leader Dashboard report Holder
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class IndividualRecipientReport
    {
        /// <summary>
        /// Individual repords rows
        /// </summary>
        [DataMember]
        public List<IndividualRecipientReportItem> Rows { get; set; }
        
        /// <summary>
        /// Business Entity ID associated to the Individual report
        /// </summary>
        [DataMember]
        public Guid BusinessEntityID { get; set; }
        
        /// <summary>
        /// Month for which the individual report exists
        /// </summary>
        [DataMember]
        public byte Month { get; set; }
        
        /// <summary>
        /// Year for which the individual report exists
        /// </summary>
        [DataMember]
        public int Year { get; set; }
        
        /// <summary>
        /// Create a new IndividualRecipientReport
        /// </summary>
        public IndividualRecipientReport()
        {
            // Rows starts empty so a report with no recipients serializes as an empty list; Month
            // is a byte and nothing here limits it to 1 to 12.
            Rows = new List<IndividualRecipientReportItem>();
        }
    }
}
