using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// Represents the side of the BusinessEntities details panel that can be edited and displayed. This structure should never contain children records.
    /// </summary>
    [DataContract]
    [EvvovelEFDataType]
    public class BusinessEntityDashboardView : ITitled
    {
        /// <summary>
        /// Gets or sets a uniquely identifying key for the business entity (in the form of a Guid)
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the parent record that belongs to this object.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof (BusinessEntity))]
        public Guid Parent { get; set; }

        /// <summary>
        /// Gets or sets the Title of the business entity to help users/administrators identify it
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the type of business entity. This value can never change and is always dictated by the parent that was specified when the object was created
        /// </summary>
        [DataMember]
        public BusinessEntityType Type { get; set; }

        /// <summary>
        /// Gets or sets a string used to link this business entity with an external environment. This is useful when creating related environments. (Eg. Prod and Test)
        /// </summary>
        [DataMember]
        public string ExternalId { get; set; }

        /// <summary>
        /// Gets or sets the physical address of the business entity.
        /// </summary>
        [DataMember]
        public Address Address { get; set; }

        /// <summary>
        /// Gets or sets the response tracking configuration.
        /// </summary>
        [DataMember]
        public AnalyticsProperties AnalyticsProperties { get; set; }
    }
}
