/*
 * A contact card with name parts, specialty, phone, email, URL, a privacy-policy link, a nested
 * Address and an image id. The constructor creates an empty Address, so a new card passes
 * VCardValidator's not-null address check; the validator also requires Id. Unknown serialized
 * members are kept in ExtensionData.
 */
using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [Validator(typeof(VCardValidator))]
    public class VCard : TablePrerequisite, IExtensibleDataObject
    {
        private ExtensionDataObject theData;
        public virtual ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }

        [DataMember]
        public string VCardName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Suffix { get; set; }

        [DataMember]
        public string Specialty { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string URL { get; set; }

        /// <summary>
        /// The attribute marks ImageId as referring to an ImageLibraryRecord; it is Guid.Empty
        /// until set.
        /// </summary>
        [DataMember]
        [EvvovelIdReference(typeof(Shared.ImageLibraryRecord), true)]
        public Guid ImageId { get; set; }

        [DataMember]
        public string PrivacyPolicyLink { get; set; }

        public VCard()
        {
            Address = new Address();
        }
    }
}
