namespace ErgoRestLib.Model
{
    /// <summary>
    /// An attachment of an archived message; IsInsideArchive marks one that is stored inside
    /// the archive.
    /// </summary>
    public class Attachment
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public bool IsInsideArchive { get; set; }
    }
}
