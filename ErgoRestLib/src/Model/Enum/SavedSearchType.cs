/*
 * Classifies a saved search, and Json.NET reads and writes it as the lowercase snake_case
 * EnumMember strings rather than member names or numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SavedSearchType {
        [EnumMember(Value = "demanded")]
        Demanded,

        [EnumMember(Value = "quick_search")]
        QuickSearch,

        [EnumMember(Value = "auto")]
        Auto,

        [EnumMember(Value = "rule_search")]
        RuleSearch,

        /// <summary>
        /// The _social members are values of their own next to demanded and auto, not flags
        /// combined with them.
        /// </summary>
        [EnumMember(Value = "demanded_social")]
        DemandedSocial,

        [EnumMember(Value = "auto_social")]
        AutoSocial
    }
}
