/*
 * Holds a set of form answers, each pairing a dropdown id with a chosen option id. Two sets
 * compare equal when they have the same answers regardless of list order.
 */
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class JourneyFormValues : IExtensibleDataObject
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
        public List<JourneyFormValue> Values { get; set; }
        /// <summary>
        /// A null set or null Values counts as zero answers, so null and empty compare equal;
        /// differing counts return false at once.
        /// </summary>
        public bool IsEquivalentTo(JourneyFormValues values)
        {
            if((Values?.Count() ?? 0) != (values?.Values?.Count() ?? 0))
            {
                return false;
            }
            // Both sets are sorted by dropdown id and compared position by position. With answers
            // (B,x),(A,y) against (A,y),(B,x), both sort to A then B and match. OrderBy keeps the
            // original order for equal ids. So two answers to one dropdown listed in different
            // orders compare unequal.
            var thisValues = Values?.OrderBy(m => m.DropDownId)?.ToList() ?? new List<JourneyFormValue>();
            var theOtherValues = values?.Values?.OrderBy(m => m.DropDownId)?.ToList() ?? new List<JourneyFormValue>();
            for(int inc = 0; inc < thisValues.Count(); inc++)
            {
                if(thisValues[inc].IsEquivalentTo(theOtherValues[inc]) == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
    [DataContract]
    public class JourneyFormValue : IExtensibleDataObject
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
        [EvvovelIdReference(typeof(JourneyGroupFormDropDown))]
        public Guid DropDownId { get; set; }
        [DataMember]
        [EvvovelIdReference(typeof(JourneyGroupFormDropDownOption))]
        public Guid Value { get; set; }
        public bool IsEquivalentTo(JourneyFormValue value)
        {
            // Equal only when both the dropdown id and the option id match; value must be
            // non-null.
            return DropDownId == value.DropDownId && Value == value.Value;
        }
    }
}
