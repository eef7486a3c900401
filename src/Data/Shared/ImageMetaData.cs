/*
 * Holds an image's pixel width and height as an Entity Framework complex type, stored inside its
 * owning entity. Through IExtensibleDataObject it keeps serialized members it does not recognise.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [ComplexType]
    [DataContract]
    public class ImageMetaData : IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get { return theData; }
            set { theData = value; }
        }

        [DataMember]
        public int Width { get; set; }
        [DataMember]
        public int Height { get; set; }
    }
}
