/*
 * Form dropdown contracts: a dropdown has a prompt and a list of options, and an option has a
 * display value. Both inherit TablePrerequisite, which supplies the Id that JourneyFormValue
 * references, and both keep undeclared contract data through ExtensionData.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class JourneyGroupFormDropDown : TablePrerequisite, IExtensibleDataObject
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
        public string Prompt { get; set; }
        /// <summary>
        /// The order of this list sets the option order in GetAllPossibleJourneys, which needs it
        /// to be non-null.
        /// </summary>
        [DataMember]
        public List<JourneyGroupFormDropDownOption> Options { get; set; }
    }
    [DataContract]
    public class JourneyGroupFormDropDownOption : TablePrerequisite, IExtensibleDataObject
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
        public string Value { get; set; }
    }
}
