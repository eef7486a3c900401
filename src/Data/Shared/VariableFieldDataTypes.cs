/*
 * Byte-backed enum of data types a variable field can hold, each with a Description giving its
 * display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum VariableFieldDataTypes : byte
    {
        /// <summary>
        /// typeInt is zero, so an unset value reads as Int.
        /// </summary>
        [Description("Int")]                    typeInt         = 0,
        [Description("Double")]                 typeDouble      = 1,
        [Description("Text")]                   typeText        = 2,
        [Description("Email")]                  typeEmail       = 3,
        [Description("Boolean")]                typeBoolean     = 4,
        [Description("Image")]                  typeImage       = 5,
        [Description("List of Links")]          typeLinkList    = 6,
        [Description("Color")]                  typeColor       = 7,
        [Description("Video")]                  typeVideo       = 8,
        [Description("V-Card")]                 typeVCard       = 9,
        [Description("Phone Number")]           typePhoneNumber = 10,
        [Description("Date")]                   typeDate        = 11,
        [Description("List of File")]           typeFileList    = 12,
        /// <summary>
        /// Value 13 is unused; numbering goes from typeFileList at 12 to typeVCardList at 14.
        /// </summary>
        [Description("List of V-Card")]         typeVCardList   = 14,
        /// <summary>
        /// List-valued kinds are typeLinkList, typeFileList, typeVCardList and
        /// typeKeyValuePairList.
        /// </summary>
        [Description("List of Key/Value Pair")] typeKeyValuePairList = 15,
        [Description("Dropdown")]               typeDropdown = 16,
        [Description("Address")]                typeAddress = 17,
        /// <summary>
        /// enumLocalizationLanguageCode sits apart at 100 and drops the type prefix used by the
        /// other members.
        /// </summary>
        [Description("Localization")]           enumLocalizationLanguageCode = 100,
    }
}
