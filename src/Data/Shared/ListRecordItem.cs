/*
 * Represents one list item identified by a Guid, with per-language text in LocalizationData. Each
 * localization entry holds a language, a value and a description.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evvovel.Core.Data.Shared
{
    [DataContract, EvvovelEFDataType]
    public class ListRecordItem : IGloballyUnique
    {
        [DataMember]
        public Guid Id { get; set; }

        private string _storedLocalizationData { get; set; }
        [EFBackingMember(nameof(_storedLocalizationData))]
        [DataMember]
        public List<ListRecordItemLocalization> LocalizationData { get; set; }

    }

    [DataContract, EvvovelEFDataType]
    public class ListRecordItemLocalization : IDescribed
    {
        [DataMember]
        public LocalizationLanguageCode Language { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// A newly constructed entry has empty strings and the Unknown language, so it has no null
        /// text until a caller assigns some.
        /// </summary>
        public ListRecordItemLocalization()
        {
            Value = "";
            Description = "";
            Language = LocalizationLanguageCode.Unknown;
        }
    }
}
