using ErgoRestLib.Model.Enum;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// A saved or recent search as the server stores it.
    /// </summary>
    public class SavedSearch
    {
        public long? Id { get; set; }
        public string Name { get; set; }
        public SavedSearchType Type { get; set; }
        public SearchQuery Query { get; set; }
    }
}
