/*
 * Names the logical operators OR and AND, which Json.NET writes and reads as those uppercase
 * strings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OperationType {
        [EnumMember(Value = "OR")]
        Or,
        [EnumMember(Value = "AND")]
        And
    }
}
