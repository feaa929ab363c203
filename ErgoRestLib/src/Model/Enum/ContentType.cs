/*
 * Selects a body format, which Json.NET writes and reads as the uppercase strings HTML_TEXT or
 * PLAIN_TEXT.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ContentType {
        [EnumMember(Value = "HTML_TEXT")]
        HtmlText,

        [EnumMember(Value = "PLAIN_TEXT")]
        PlainText
    }
}
