/*
 * Identifies an item by a short-code Guid plus a keyword compared without letter case, serialized
 * as a data contract. Equality, hashing, ordering and the == operators all derive from one
 * composed string, so they agree.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class ShortcodeKeywordIndexItem : IEquatable<ShortcodeKeywordIndexItem>, IComparable<ShortcodeKeywordIndexItem>,
        IExtensibleDataObject
    {
        #region IExtensibleDataObject members

        /// <summary>
        /// Holds members of incoming data that this contract does not declare, so round-trip
        /// serialization keeps them.
        /// </summary>
        private ExtensionDataObject theData;

        public virtual ExtensionDataObject ExtensionData
        {
            get => theData;
            set => theData = value;
        }

        #endregion

        [DataMember]
        [EvvovelIdReference(typeof(MessagingNumberRecord), false)]
        public Guid LongShortCode { get; set; }
        [DataMember]
        public string Keyword { get; set; }

        private string GetCompareString()
        {
            // Keyword must be non-null here. Lowercasing makes "STOP" and "stop" under the same
            // Guid compare equal.
            return $"{LongShortCode}-{Keyword.ToLower()}";
        }

        #region IComparable<ShortcodeKeywordIndexItem> Members

        public int CompareTo([AllowNull] ShortcodeKeywordIndexItem other)
        {
            // A null other sorts before any instance.
            if (other is null)
                return 1;
            // Orders by the Guid's text first, then by keyword.
            return GetCompareString().CompareTo(other.GetCompareString());
        }

        #endregion

        #region IEquatable<ShortcodeKeywordIndexItem> Members

        public bool Equals([AllowNull] ShortcodeKeywordIndexItem other)
        {
            return other is not null && other.GetCompareString() == GetCompareString();
        }

        #endregion

        public override bool Equals(object obj)
        {
            return Equals(obj as ShortcodeKeywordIndexItem);
        }

        public ShortcodeKeywordIndexItem(string keyword, Guid longShortCodeId)
        {
            LongShortCode = longShortCodeId;
            // The property setter skips this lowercasing, which is why GetCompareString lowercases
            // again.
            Keyword = keyword.ToLower();
        }

        public static bool operator == (ShortcodeKeywordIndexItem left, ShortcodeKeywordIndexItem right)
        {
            // Two nulls are equal, and a null left never calls Equals.
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator != (ShortcodeKeywordIndexItem left, ShortcodeKeywordIndexItem right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so equal items share a hash.
            return GetCompareString().GetHashCode();
        }
    }
}
