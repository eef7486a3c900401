/*
 * Identifies a record by its Version and Id pair, reducing both to one "Version-Id" string that
 * drives equality, hashing and ordering so the three always agree. It also carries unknown
 * data-contract members through a serialization round trip via the extension data slot.
 */
using System.Diagnostics.CodeAnalysis;

using System;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    public class VersionIdIndexItem : TablePrerequisite, IEquatable<VersionIdIndexItem>, IComparable<VersionIdIndexItem>, IExtensibleDataObject
    {
        #region Members

        /// <summary>
        /// Holds members the data contract does not recognise, so reserializing an item keeps them
        /// instead of dropping them.
        /// </summary>
        System.Runtime.Serialization.ExtensionDataObject theData;

        #endregion

        #region Implementation of IExtensibleDataObject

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

        #endregion

        /// <summary>
        /// Version comes first, so ordering is by the text of the version and then the Id; for
        /// example version 10 gives "10-..." and sorts before version 9's "9-..." because the
        /// strings are compared by characters, not as numbers.
        /// </summary>
        string GetCompareString()
        {
            return $"{Version}-{Id}";
        }

        #region Implementation of IComparable<in VersionIdIndexItem>

        public int CompareTo([AllowNull] VersionIdIndexItem other)
        {
            return GetCompareString().CompareTo(other.GetCompareString());
        }

        #endregion

        #region Implementation of IEquatable<VersionIdIndexItem>

        public bool Equals([AllowNull] VersionIdIndexItem other)
        {
            // Returns false for null; otherwise two items match exactly when their version and Id
            // format to the same string.
            return other is not null && other.GetCompareString() == GetCompareString();
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as VersionIdIndexItem);
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Default constructor needed for deserialization.
        /// </summary>
        public VersionIdIndexItem()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The Id to use for comparison.</param>
        /// <param name="version">The version.</param>
        public VersionIdIndexItem(Guid id, int version)
        {
            Version = version;
            Id = id;
        }

        #endregion

        public static bool operator ==(VersionIdIndexItem left, VersionIdIndexItem right)
        {
            // Two nulls are equal, and a null left side is judged only by nullness, so Equals is
            // never called on null.
            return left is null ? right is null : left.Equals(right);
        }
        public static bool operator !=(VersionIdIndexItem left, VersionIdIndexItem right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashing the same string that Equals compares gives equal items equal hash codes in sets
        /// and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return GetCompareString().GetHashCode();
        }
    }
}
