using System.Collections.Generic;
using ErgoRestLib.Model.Enum;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// One condition: its Name says how Value is matched against the message parts that Field names.
    /// </summary>
    public class QueryCondition
    {
        public ConditionNameType Name { get; set; }
        public string Value { get; set; }
        public List<ConditionFieldType> Field { get; set; } = new List<ConditionFieldType>();
    }
}
