/*
 * An archived transformation matrix: a full matrix record plus an IsDeleted flag.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class TransformationMatrixArchive : TransformationMatrixRecord,IArchiveDeletedItem
    {
        [DataMember]
        public bool IsDeleted { get; set; }
    }
}
