namespace ErgoRestLib.Model
{
    /// <summary>
    /// The body of the attachment download call: the message id and the attachment's name and
    /// size.
    /// </summary>
    public class AttachmentRequest
    {
        public AttachmentRequest(string id, string attachmentName, long size)
        {
            Id = id;
            AttachmentName = attachmentName;
            Size = size;
        }

        public string Id { get; set; }
        public string AttachmentName { get; set; }
        public long Size { get; set; }
    }
}
