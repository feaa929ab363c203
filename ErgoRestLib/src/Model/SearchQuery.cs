using System;
using System.Collections.Generic;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// A search: the blocks are joined with AND, and From and To bound the sent date.
    /// </summary>
    public class SearchQuery
    {
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public List<QueryBlock> Blocks { get; set; } = new List<QueryBlock>();
    }
}
