using System.Collections.Generic;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// A named list of keywords.
    /// </summary>
    public class KeywordList
    {
        public long? Id { get; set; }
        public string Name { get; set; }
        public List<string> Keywords { get; set; } = new List<string>();
    }
}
