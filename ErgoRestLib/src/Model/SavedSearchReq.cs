using ErgoRestLib.Model.Enum;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// What is sent to create or replace a saved search.
    /// </summary>
    public class SavedSearchReq
    {
        public string Name { get; set; }
        public SavedSearchType Type { get; set; }
        public SearchQuery Query { get; set; }
    }
}
