/*
 * Gives a message direction, which Json.NET serializes as the uppercase EnumMember strings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DirectionType {
        [EnumMember(Value = "INCOMING")]
        Incoming,

        /// <summary>
        /// The member is named Outcoming but its JSON value is OUTGOING, and only that string
        /// appears on the wire.
        /// </summary>
        [EnumMember(Value = "OUTGOING")]
        Outcoming,

        [EnumMember(Value = "INTERNAL")]
        Internal,

        [EnumMember(Value = "INTERNAL_OUTGOING")]
        InternalOutGoing
    }
}
