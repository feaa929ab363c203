/*
 * Holds one archived message as plain data with no behaviour. The recipient and attachment lists
 * start empty, so code reading a new instance can enumerate them without a null check.
 */
using System;
using System.Collections.Generic;
using ErgoRestLib.Model.Enum;

namespace ErgoRestLib.Model
{
    /// <summary>
    /// An archived message; Attachments list the files it had, not their bytes.
    /// </summary>
    public class Message
    {
        public string Id { get; set; }
        public string From { get; set; }
        public List<string> To { get; set; } = new List<string>();
        public List<string> Cc { get; set; } = new List<string>();
        public List<string> Bcc { get; set; } = new List<string>();
        public string Subject { get; set; }
        public string Body { get; set; }
        public ContentType ContentType { get; set; }
        public DirectionType Direction { get; set; }
        /// <summary>
        /// The three dates are nullable, so a date that was never set stays null and does not
        /// become DateTime.MinValue.
        /// </summary>
        public DateTime? SentDate { get; set; }
        public DateTime? ProcessedDate { get; set; }
        public DateTime? ArchivedDatetime { get; set; }
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
    }
}
