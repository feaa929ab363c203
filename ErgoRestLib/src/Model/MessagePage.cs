using System.Collections.Generic;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// One page of messages; Total counts every match, not only this page.
    /// </summary>
    public class MessagePage
    {
        public long? Total { get; set; }
        public List<Message> Documents { get; set; } = new List<Message>();
    }
}
