using System.ComponentModel;

namespace Evvovel.Core.Security
{
    /// <summary>
    /// Represents the key used for values saved to Auth0 Meta Data
    /// </summary>
    public enum Auth0MetaDataField : byte
    {
        /// <summary>
        /// Keys for values saved in Auth0 metadata, stored as a byte.
        /// </summary>
        [Description("UserId")]                                                     UserId = 0,
        /// <summary>
        /// The description is spelled "Phone NUmber"; anything displaying the description shows
        /// that spelling.
        /// </summary>
        [Description("Phone NUmber")]                                               PhoneNumber = 1,
        [Description("Created By")]                                                 CreatedBy = 2,
        [Description("Business Entity Id")]                                         BusinessEntityId = 3
    }
}
