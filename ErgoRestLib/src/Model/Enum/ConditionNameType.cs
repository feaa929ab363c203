/*
 * Names the kinds of condition, and Json.NET serializes each one through StringEnumConverter as
 * its EnumMember string, which for every member here equals the member name. Negated forms are
 * separate members prefixed Not, and other forms are prefixed Multi, so each combination is chosen
 * as one value rather than built from flags. The set is not a full grid: GreaterThanCondition has
 * neither a Not nor a Multi form, so code that builds a name by adding a prefix can produce a
 * string that has no member.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    /// <summary>
    /// Deserializing a string that matches none of these Values fails inside the converter rather
    /// than producing a default member.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConditionNameType {
        [EnumMember(Value = "AttachmentTypeCondition")]
        AttachmentTypeCondition,

        [EnumMember(Value = "ContainsAllCondition")]
        ContainsAllCondition,

        [EnumMember(Value = "ContainsAnyCondition")]
        ContainsAnyCondition,

        [EnumMember(Value = "ContainsPhraseCondition")]
        ContainsPhraseCondition,

        [EnumMember(Value = "ConversationCondition")]
        ConversationCondition,

        [EnumMember(Value = "EqualsCondition")]
        EqualsCondition,

        [EnumMember(Value = "FilenameContainsCondition")]
        FilenameContainsCondition,

        [EnumMember(Value = "FilenameNotContainsCondition")]
        FilenameNotContainsCondition,

        [EnumMember(Value = "GreaterThanCondition")]
        GreaterThanCondition,

        [EnumMember(Value = "HasMoreThanCondition")]
        HasMoreThanCondition,

        [EnumMember(Value = "HasKeywordCondition")]
        HasKeywordCondition,

        [EnumMember(Value = "HasLessThanCondition")]
        HasLessThanCondition,

        /// <summary>
        /// InDepartment, InGroup and InOrgUnit each have a Not form, but only InDepartment and
        /// InGroup also have Multi and MultiNot forms.
        /// </summary>
        [EnumMember(Value = "InDepartmentCondition")]
        InDepartmentCondition,

        [EnumMember(Value = "InGroupCondition")]
        InGroupCondition,

        [EnumMember(Value = "InOrgUnitCondition")]
        InOrgUnitCondition,

        [EnumMember(Value = "LessThanCondition")]
        LessThanCondition,

        /// <summary>
        /// ContainsAll has a Multi form but no Not or MultiNot form, while ContainsAny and
        /// ContainsPhrase have all three.
        /// </summary>
        [EnumMember(Value = "MultiContainsAllCondition")]
        MultiContainsAllCondition,

        [EnumMember(Value = "MultiContainsAnyCondition")]
        MultiContainsAnyCondition,

        [EnumMember(Value = "MultiContainsPhraseCondition")]
        MultiContainsPhraseCondition,

        [EnumMember(Value = "MultiHashMoreThanCondition")]
        MultiHashMoreThanCondition,

        [EnumMember(Value = "MultiHasKeywordCondition")]
        MultiHasKeywordCondition,

        [EnumMember(Value = "MultiHasLessThanCondition")]
        MultiHasLessThanCondition,

        [EnumMember(Value = "MultiInDepartmentCondition")]
        MultiInDepartmentCondition,

        [EnumMember(Value = "MultiInGroupCondition")]
        MultiInGroupCondition,

        [EnumMember(Value = "MultiNotContainsAnyCondition")]
        MultiNotContainsAnyCondition,

        [EnumMember(Value = "MultiNotContainsPhraseCondition")]
        MultiNotContainsPhraseCondition,

        [EnumMember(Value = "MultiNotHasKeywordCondition")]
        MultiNotHasKeywordCondition,

        [EnumMember(Value = "MultiNotInDepartmentCondition")]
        MultiNotInDepartmentCondition,

        [EnumMember(Value = "MultiNotInGroupCondition")]
        MultiNotInGroupCondition,

        [EnumMember(Value = "NotContainsAnyCondition")]
        NotContainsAnyCondition,

        [EnumMember(Value = "NotContainsPhraseCondition")]
        NotContainsPhraseCondition,

        [EnumMember(Value = "NotHasKeywordCondition")]
        NotHasKeywordCondition,

        [EnumMember(Value = "NotInDepartmentCondition")]
        NotInDepartmentCondition,

        [EnumMember(Value = "NotInGroupCondition")]
        NotInGroupCondition,

        [EnumMember(Value = "NotInOrgUnitCondition")]
        NotInOrgUnitCondition,

        /// <summary>
        /// Keywords is the only member without the Condition suffix, and its JSON string is bare in
        /// the same way.
        /// </summary>
        [EnumMember(Value = "Keywords")]
        Keywords
    }
}
