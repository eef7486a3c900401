using System;
using System.Runtime.Serialization;
using Evvovel.Core.Data.Shared;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Holds the procedure to consult reason information
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class TransformProcedureConsultReasonModel
    {
        /// <summary>
        /// Procedure code for the procedure
        /// </summary>
        [DataMember]
        public String ProcedureCode { get; set; }
        /// <summary>
        /// Consult reason for the procedure from the matrix table
        /// </summary>
        [DataMember]
        public String ConsultReason { get; set; }

    }

    /// <summary>
    /// Holds the procedure to location information
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class TransformProcedureLocationModel
    {
        /// <summary>
        /// Procedure code for the procedure
        /// </summary>
        [DataMember]
        public String ProcedureCode { get; set; }
        /// <summary>
        /// Location id for the procedure from the matrix table
        /// </summary>
        [DataMember]
        public String LocationId { get; set; }

    }

    /// <summary>
    /// Holds the procedure to location/provider information
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class TransformProcedureLocationProviderModel
    {
        /// <summary>
        /// Procedure code for the procedure
        /// </summary>
        [DataMember]
        public String ProcedureCode { get; set; }
        /// <summary>
        /// Location id for the procedure from the matrix table
        /// </summary>
        [DataMember]
        public String LocationId { get; set; }
        /// <summary>
        /// Provider id for the procedure from the matrix table
        /// </summary>
        [DataMember]
        public String ProviderId { get; set; }

    }

    /// <summary>
    /// Holds the procedure to provider information
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class TransformProcedureProviderModel
    {
        /// <summary>
        /// Procedure code for the procedure
        /// </summary>
        [DataMember]
        public String ProcedureCode { get; set; }
        /// <summary>
        /// Provider code for the procedure from the matrix table
        /// </summary>
        [DataMember]
        public String ProviderCode { get; set; }

    }

}
