using ErgoRestLib.Model;

namespace BriteLix.ArchivedSearch
{
    /// <summary>
    /// The search that the archive folder shows: what was asked, the page size and how many of
    /// the matches are loaded so far. CurrentCount is the offset of the next page.
    /// </summary>
    public class CurrentSearchInfo
    {
        public int Size { get; set; }
        public SearchCriteria SearchCriteria { get; set; }
        /// <summary>0 searches every folder.</summary>
        public long FolderId { get; set; }
        public SearchQuery SearchQuery { get; set; }
        public int CurrentCount { get; set; }
        public int Total { get; set; }
    }
}
