namespace BriteLix.ArchivedSearch
{
    /// <summary>
    /// An archive attachment that a loaded mail holds as a placeholder until it is downloaded.
    /// </summary>
    public class AttachmentInfo
    {
        public string ArchiveMailId { get; set; }
        public string AttachmentName { get; set; }
        public long Size { get; set; }
        public bool Downloaded { get; set; }
    }
}
