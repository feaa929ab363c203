using System.Collections.Generic;
using ErgoRestLib.Model.Enum;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// Conditions joined by the block's Operation.
    /// </summary>
    public class QueryBlock
    {
        public OperationType Operation { get; set; }
        public List<QueryCondition> Conditions { get; set; } = new List<QueryCondition>();
    }
}
