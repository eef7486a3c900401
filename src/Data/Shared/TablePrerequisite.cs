using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
	/// <summary>
	/// Prerequisites for major tables, providing a common base for auditing etc
	/// </summary>
	[DataContract]
    public abstract class TablePrerequisite : KnownTypesBase, ITablePrerequisite, IGloballyUnique, IVersionable, IAuditable
    {
        /// <summary>
        /// The Id for the record
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// Who the record was created by
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(SFUser))]
        public Guid CreatedBy { get; set; }
        /// <summary>
        /// When the record was created
        /// </summary>
        [DataMember]
        public DateTime Created { get; set; }
        /// <summary>
        /// The version of the record
        /// </summary>
        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public TablePrerequisite()
        {
            // Creation time is stamped in UTC when the object is built, so any record created in
            // memory carries a timestamp even before it is saved; a loaded record's value replaces
            // this one.
            Created = DateTime.UtcNow;
            // New records start at version 1, not 0, so the first saved state already counts as
            // one version.
            Version = 1;
        }
    }
}
