/*
 * Lists the fields a condition can target, each tied to one JSON string by its EnumMember
 * attribute. Because the type carries StringEnumConverter, Json.NET writes that string instead of
 * the member name or number, and on reading maps the string back to its member. The C# names can
 * therefore change without touching the wire format, but the Value strings must stay exactly as
 * they are.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ErgoRestLib.Model.Enum {
    /// <summary>
    /// Without this converter Json.NET would write the underlying integer, which comes from
    /// declaration order; with it, reordering members changes their integers but not their JSON
    /// strings.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConditionFieldType {
        [EnumMember(Value = "attachment")]
        Attachment,

        /// <summary>
        /// Dotted values address a sub-field under attachment, but the whole string, dot included,
        /// is matched as one token, so attachment and attachment.content are separate members.
        /// </summary>
        [EnumMember(Value = "attachment.content")]
        AttachmentContent,

        [EnumMember(Value = "attachment.attachment_name")]
        AttachmentName,

        /// <summary>
        /// AttachmentName2 and AttachmentName are different wire values, attachment.name versus
        /// attachment.attachment_name, so a payload carrying either one maps to its own member
        /// rather than to a shared one.
        /// </summary>
        [EnumMember(Value = "attachment.name")]
        AttachmentName2,

        [EnumMember(Value = "attachment.size")]
        AttachmentSize,

        [EnumMember(Value = "bcc")]
        Bcc,

        /// <summary>
        /// Several fields have a _size twin (bcc, cc, from, hidden_recipients, reply_to, sender,
        /// to); each twin is its own member and string, so a newly added field gets no size variant
        /// unless one is declared for it.
        /// </summary>
        [EnumMember(Value = "bcc_size")]
        BccSize,

        [EnumMember(Value = "body_size")]
        BodySize,

        [EnumMember(Value = "body_text")]
        BodyText,

        [EnumMember(Value = "body_type")]
        BodyType,

        [EnumMember(Value = "body_special_values")]
        BodySpecialValues,

        [EnumMember(Value = "cc")]
        Cc,

        [EnumMember(Value = "cc_size")]
        CcSize,

        [EnumMember(Value = "from")]
        From,

        [EnumMember(Value = "from_size")]
        FromSize,

        [EnumMember(Value = "hidden_recipients")]
        HiddenRecipients,

        [EnumMember(Value = "hidden_recipients_size")]
        HiddenRecipientsSize,

        [EnumMember(Value = "message")]
        Message,

        [EnumMember(Value = "message_id")]
        MessageId,

        /// <summary>
        /// The Value here is the exact string sent and parsed, so it has to stay as written even
        /// though it is not a plain field name.
        /// </summary>
        [EnumMember(Value = "dallelin_duplicates")]
        DallelinDuplicates,

        [EnumMember(Value = "processed_date")]
        ProcessedDate,

        [EnumMember(Value = "processed_time")]
        ProcessedTime,

        [EnumMember(Value = "processed_datetime")]
        ProcessedDatetime,

        [EnumMember(Value = "dallelin_archived_datetime")]
        DallelinArchivedDatetime,

        [EnumMember(Value = "reply_to")]
        ReplyTo,

        [EnumMember(Value = "reply_to_size")]
        ReplyToSize,

        [EnumMember(Value = "references")]
        References,

        [EnumMember(Value = "thread_index_stripped")]
        ThreadIndexStripped,

        [EnumMember(Value = "sender")]
        Sender,

        [EnumMember(Value = "sender_size")]
        SenderSize,

        [EnumMember(Value = "sent_date")]
        SentDate,

        [EnumMember(Value = "sent_time")]
        SentTime,

        [EnumMember(Value = "subject")]
        Subject,

        [EnumMember(Value = "subject_special_values")]
        SubjectSpecialValues,

        [EnumMember(Value = "subject_stripped")]
        SubjectStripped,

        [EnumMember(Value = "to")]
        To,

        [EnumMember(Value = "to_size")]
        ToSize,

        [EnumMember(Value = "original_size")]
        OriginalSize,

        [EnumMember(Value = "archived_size")]
        ArchivedSize,

        [EnumMember(Value = "direction")]
        Direction,

        [EnumMember(Value = "file_path")]
        FilePath,

        [EnumMember(Value = "hash")]
        Hash,

        [EnumMember(Value = "rules")]
        Rules,

        [EnumMember(Value = "has_comments")]
        HasComments,

        [EnumMember(Value = "recipients_size")]
        RecipientsSize,

        [EnumMember(Value = "participants")]
        Participants,

        [EnumMember(Value = "attach")]
        Attach,

        [EnumMember(Value = "not_indexed_attachment")]
        NotIndexedAttachment,

        /// <summary>
        /// Appending new members after this one keeps the integer values of all earlier members
        /// unchanged; it needs a comma added to this line.
        /// </summary>
        [EnumMember(Value = "not_indexed_attachment_content")]
        NotIndexedAttachmentContent
    }
}
